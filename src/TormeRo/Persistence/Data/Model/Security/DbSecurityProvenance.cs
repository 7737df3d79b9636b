using System;

namespace TormeRo.Persistence.Data.Model.Security
{
    /// <summary>
    /// The database row of a security provenance.
    /// </summary>
    public class DbSecurityProvenance : DbIdentified
    {
        /// <summary>
        /// Mapped from CreationTime on the model.
        /// </summary>
        public DateTimeOffset? Established { get; set; }

        public Guid ApplicationKey { get; set; }

        public Guid? UserKey { get; set; }

        public Guid? DeviceKey { get; set; }

        public Guid? SessionKey { get; set; }

        public Guid? ExternalSecurityObjectRefKey { get; set; }

        public String ExternalSecurityObjectRefType { get; set; }
    }
}
