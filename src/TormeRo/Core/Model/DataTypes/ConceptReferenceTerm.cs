using System;

namespace TormeRo.Core.Model.DataTypes
{
    /// <summary>
    /// Represents a concept reference term.
    /// </summary>
    public class ConceptReferenceTerm : VersionedAssociation
    {
        public Guid? ReferenceTermKey { get; set; }

        public Guid? RelationshipTypeKey { get; set; }
    }
}
