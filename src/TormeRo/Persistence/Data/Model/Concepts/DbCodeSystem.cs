using System;

namespace TormeRo.Persistence.Data.Model.Concepts
{
    /// <summary>
    /// The database row of a code system.
    /// </summary>
    public class DbCodeSystem : DbNonVersionedBaseData
    {
        public String Name { get; set; }

        public String Oid { get; set; }

        public String Domain { get; set; }

        public String Url { get; set; }

        public String VersionText { get; set; }

        public String Description { get; set; }
    }
}
