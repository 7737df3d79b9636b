using System;

namespace TormeRo.Persistence.Data.Model.Concepts
{
    /// <summary>
    /// The database row of a concept class.
    /// </summary>
    public class DbConceptClass : DbNonVersionedBaseData
    {
        public String Name { get; set; }

        public String Mnemonic { get; set; }
    }
}
