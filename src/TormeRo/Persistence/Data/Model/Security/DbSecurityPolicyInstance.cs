using System;

namespace TormeRo.Persistence.Data.Model.Security
{
    /// <summary>
    /// The database row of a security policy instance.
    /// </summary>
    public abstract class DbSecurityPolicyInstance : DbAssociation
    {
        public Guid PolicyKey { get; set; }

        public int GrantType { get; set; }
    }
}
