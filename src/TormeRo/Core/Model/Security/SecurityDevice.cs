using System;

namespace TormeRo.Core.Model.Security
{
    /// <summary>
    /// Represents a security device.
    /// </summary>
    public class SecurityDevice : NonVersionedEntityData
    {
        /// <summary>
        /// Stored as PublicId on the row.
        /// </summary>
        public String Name { get; set; }

        public String DeviceSecret { get; set; }

        public DateTimeOffset? Lockout { get; set; }

        public int? InvalidAuthAttempts { get; set; }

        public DateTimeOffset? LastAuthentication { get; set; }
    }
}
