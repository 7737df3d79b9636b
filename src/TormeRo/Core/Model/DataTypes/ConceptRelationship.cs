using System;

namespace TormeRo.Core.Model.DataTypes
{
    /// <summary>
    /// Represents a concept relationship.
    /// </summary>
    public class ConceptRelationship : VersionedAssociation
    {
        public Guid? RelationshipTypeKey { get; set; }

        public Guid? TargetConceptKey { get; set; }
    }
}
