/*
 * A versioned association row linking the source row in SourceKey to the row in TargetKey under a
 * relationship type, valid between inherited version sequence bounds.
 */
using System;

namespace TormeRo.Persistence.Data.Model.Entities
{
    /// <summary>
    /// The database row of an entity relationship.
    /// </summary>
    public class DbEntityRelationship : DbVersionedAssociation
    {
        public Guid RelationshipTypeKey { get; set; }

        public Guid TargetKey { get; set; }

        public int? Quantity { get; set; }

        public Guid? ClassificationKey { get; set; }

        public Guid? RelationshipRoleKey { get; set; }

        public double? Strength { get; set; }

        public String ExternalKey { get; set; }

        /// <summary>
        /// Non-nullable, so the row always states whether it is negated.
        /// </summary>
        public bool NegationIndicator { get; set; }
    }
}
