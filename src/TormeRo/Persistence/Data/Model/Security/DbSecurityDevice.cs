using System;

namespace TormeRo.Persistence.Data.Model.Security
{
    /// <summary>
    /// The database row of a security device.
    /// </summary>
    public class DbSecurityDevice : DbNonVersionedBaseData
    {
        public String PublicId { get; set; }

        public String DeviceSecret { get; set; }

        public DateTimeOffset? Lockout { get; set; }

        public int? InvalidAuthAttempts { get; set; }

        public DateTimeOffset? LastAuthentication { get; set; }
    }
}
