using System;

namespace TormeRo.Persistence.Data.Model.Concepts
{
    /// <summary>
    /// The database row of a concept relationship.
    /// </summary>
    public class DbConceptRelationship : DbVersionedAssociation
    {
        public Guid RelationshipTypeKey { get; set; }

        public Guid TargetKey { get; set; }
    }
}
