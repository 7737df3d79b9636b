using System;

namespace TormeRo.Persistence.Data.Model.Acts
{
    /// <summary>
    /// The database row of an act participation.
    /// </summary>
    public class DbActParticipation : DbVersionedAssociation
    {
        public Guid ParticipationRoleKey { get; set; }

        public int? Quantity { get; set; }

        /// <summary>
        /// Mapped from PlayerEntityKey on the model.
        /// </summary>
        public Guid TargetKey { get; set; }

        public Guid? ClassificationKey { get; set; }

        public String ExternalKey { get; set; }
    }
}
