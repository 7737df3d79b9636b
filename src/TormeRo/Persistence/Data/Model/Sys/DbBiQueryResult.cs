using System;

namespace TormeRo.Persistence.Data.Model.Sys
{
    /// <summary>
    /// The database row of a bi query result.
    /// </summary>
    public class DbBiQueryResult
    {
        public String Id { get; set; }

        public String Name { get; set; }

        public String Status { get; set; }
    }
}
