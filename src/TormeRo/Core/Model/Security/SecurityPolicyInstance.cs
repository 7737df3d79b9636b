using System;

namespace TormeRo.Core.Model.Security
{
    /// <summary>
    /// Represents a security policy instance.
    /// </summary>
    public class SecurityPolicyInstance : Association
    {
        public Guid? PolicyKey { get; set; }

        public PolicyGrantType GrantType { get; set; }
    }
}
