using System;

namespace TormeRo.Persistence.Data.Model.Security
{
    /// <summary>
    /// The database row of a security challenge.
    /// </summary>
    public class DbSecurityChallenge : DbNonVersionedBaseData
    {
        public String ChallengeText { get; set; }
    }
}
