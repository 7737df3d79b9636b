using System;

namespace TormeRo.Core.Model.Acts
{
    /// <summary>
    /// Represents an act participation.
    /// </summary>
    public class ActParticipation : VersionedAssociation
    {
        public Guid? ParticipationRoleKey { get; set; }

        public int? Quantity { get; set; }

        /// <summary>
        /// Stored as TargetKey on the row.
        /// </summary>
        public Guid? PlayerEntityKey { get; set; }

        public Guid? ClassificationKey { get; set; }

        public String ExternalKey { get; set; }
    }
}
