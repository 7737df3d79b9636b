using System;

namespace TormeRo.Persistence.Data.Model.Acts
{
    /// <summary>
    /// The database row of a protocol.
    /// </summary>
    public class DbProtocol : DbBaseData
    {
        public String Name { get; set; }

        public String Oid { get; set; }
    }
}
