using System;

namespace TormeRo.Persistence.Data.Model.Concepts
{
    /// <summary>
    /// The database row of a reference term.
    /// </summary>
    public class DbReferenceTerm : DbNonVersionedBaseData
    {
        public Guid CodeSystemKey { get; set; }

        public String Mnemonic { get; set; }
    }
}
