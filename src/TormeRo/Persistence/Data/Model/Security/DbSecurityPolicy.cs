using System;

namespace TormeRo.Persistence.Data.Model.Security
{
    /// <summary>
    /// The database row of a security policy.
    /// </summary>
    public class DbSecurityPolicy : DbBaseData
    {
        public String Handler { get; set; }

        public String Name { get; set; }

        public bool IsPublic { get; set; }

        public bool CanOverride { get; set; }

        public String Oid { get; set; }

        public Guid? ClassConceptKey { get; set; }
    }
}
