/*
 * Holds a security user's account data as settable properties with no logic, on top of what it
 * inherits from NonVersionedEntityData.
 */
using System;

namespace TormeRo.Core.Model.Security
{
    /// <summary>
    /// Represents a security user.
    /// </summary>
    public class SecurityUser : NonVersionedEntityData
    {
        public String Email { get; set; }

        /// <summary>
        /// Non-nullable, so a user with no failed attempts holds zero rather than null.
        /// </summary>
        public int InvalidLoginAttempts { get; set; }

        public DateTimeOffset? Lockout { get; set; }

        public String Password { get; set; }

        public String SecurityHash { get; set; }

        public bool TwoFactorEnabled { get; set; }

        public String UserName { get; set; }

        public DateTimeOffset? LastLoginTime { get; set; }

        public String PhoneNumber { get; set; }

        public int UserClass { get; set; }

        public bool EmailConfirmed { get; set; }

        public bool PhoneNumberConfirmed { get; set; }

        public Guid? TwoFactorMechnaismKey { get; set; }

        /// <summary>
        /// Null means no expiration value is stored.
        /// </summary>
        public DateTimeOffset? PasswordExpiration { get; set; }
    }
}
