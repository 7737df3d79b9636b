using System;

namespace TormeRo.Persistence.Data.Model.Security
{
    /// <summary>
    /// The database row of a security role.
    /// </summary>
    public class DbSecurityRole : DbNonVersionedBaseData
    {
        public String Name { get; set; }

        public String Description { get; set; }
    }
}
