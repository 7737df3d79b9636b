using System;

namespace TormeRo.Core.Model.Acts
{
    /// <summary>
    /// Represents an act relationship.
    /// </summary>
    public class ActRelationship : VersionedAssociation
    {
        /// <summary>
        /// Stored as TargetKey on the row.
        /// </summary>
        public Guid? TargetActKey { get; set; }

        public Guid? RelationshipTypeKey { get; set; }

        public Guid? ClassificationKey { get; set; }

        public String ExternalKey { get; set; }

        public bool? NegationIndicator { get; set; }

        public int? Sequence { get; set; }
    }
}
