using System;

namespace TormeRo.Persistence.Data.Model.Concepts
{
    /// <summary>
    /// The database row of a concept version.
    /// </summary>
    public class DbConceptVersion : DbVersionedData
    {
        public String Mnemonic { get; set; }

        public Guid StatusConceptKey { get; set; }

        public Guid ClassKey { get; set; }
    }
}
