using System;

namespace TormeRo.Persistence.Data.Model.Entities
{
    /// <summary>
    /// The database row of an application entity.
    /// </summary>
    public class DbApplicationEntity : DbSubTable
    {
        public Guid SecurityApplicationKey { get; set; }

        public String SoftwareName { get; set; }

        public String VersionName { get; set; }

        public String VendorName { get; set; }
    }
}
