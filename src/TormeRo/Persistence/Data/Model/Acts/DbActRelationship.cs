using System;

namespace TormeRo.Persistence.Data.Model.Acts
{
    /// <summary>
    /// The database row of an act relationship.
    /// </summary>
    public class DbActRelationship : DbVersionedAssociation
    {
        /// <summary>
        /// Mapped from TargetActKey on the model.
        /// </summary>
        public Guid TargetKey { get; set; }

        public Guid RelationshipTypeKey { get; set; }

        public Guid? ClassificationKey { get; set; }

        public String ExternalKey { get; set; }

        public bool NegationIndicator { get; set; }

        public int? Sequence { get; set; }
    }
}
