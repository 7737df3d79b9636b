using System;

namespace TormeRo.Core.Model.Security
{
    /// <summary>
    /// Represents a security challenge.
    /// </summary>
    public class SecurityChallenge : NonVersionedEntityData
    {
        public String ChallengeText { get; set; }
    }
}
