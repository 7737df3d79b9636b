using System;

namespace TormeRo.Core.Model.Security
{
    /// <summary>
    /// Represents a security application.
    /// </summary>
    public class SecurityApplication : NonVersionedEntityData
    {
        /// <summary>
        /// Stored as PublicId on the row.
        /// </summary>
        public String Name { get; set; }

        /// <summary>
        /// Stored as Secret on the row.
        /// </summary>
        public String ApplicationSecret { get; set; }

        public DateTimeOffset? Lockout { get; set; }

        public int? InvalidAuthAttempts { get; set; }

        public DateTimeOffset? LastAuthentication { get; set; }
    }
}
