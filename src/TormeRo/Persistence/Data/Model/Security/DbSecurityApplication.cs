using System;

namespace TormeRo.Persistence.Data.Model.Security
{
    /// <summary>
    /// The database row of a security application.
    /// </summary>
    public class DbSecurityApplication : DbNonVersionedBaseData
    {
        public String PublicId { get; set; }

        public String Secret { get; set; }

        public DateTimeOffset? Lockout { get; set; }

        public int? InvalidAuthAttempts { get; set; }

        public DateTimeOffset? LastAuthentication { get; set; }
    }
}
