using System;

namespace TormeRo.Core.Model.Security
{
    /// <summary>
    /// Represents a security provenance.
    /// </summary>
    public class SecurityProvenance : IdentifiedData
    {
        /// <summary>
        /// Stored as Established on the row.
        /// </summary>
        public DateTimeOffset CreationTime { get; set; }

        public Guid? ApplicationKey { get; set; }

        public Guid? UserKey { get; set; }

        public Guid? DeviceKey { get; set; }

        public Guid? SessionKey { get; set; }

        public Guid? ExternalSecurityObjectRefKey { get; set; }

        public String ExternalSecurityObjectRefType { get; set; }
    }
}
