using System;

namespace TormeRo.Core.Model.Entities
{
    /// <summary>
    /// Represents an entity relationship.
    /// </summary>
    public class EntityRelationship : VersionedAssociation
    {
        public Guid? RelationshipTypeKey { get; set; }

        /// <summary>
        /// Stored as TargetKey on the row.
        /// </summary>
        public Guid? TargetEntityKey { get; set; }

        public int? Quantity { get; set; }

        public Guid? ClassificationKey { get; set; }

        public Guid? RelationshipRoleKey { get; set; }

        public double? Strength { get; set; }

        public String ExternalKey { get; set; }

        public bool? NegationIndicator { get; set; }
    }
}
