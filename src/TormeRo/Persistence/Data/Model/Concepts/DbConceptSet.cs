using System;

namespace TormeRo.Persistence.Data.Model.Concepts
{
    /// <summary>
    /// The database row of a concept set.
    /// </summary>
    public class DbConceptSet : DbNonVersionedBaseData
    {
        public String Name { get; set; }

        public String Mnemonic { get; set; }

        public String Oid { get; set; }

        public String Url { get; set; }
    }
}
