using System;

namespace TormeRo.Persistence.Data.Model.Concepts
{
    /// <summary>
    /// The database row of a concept relationship type.
    /// </summary>
    public class DbConceptRelationshipType : DbNonVersionedBaseData
    {
        public String Name { get; set; }

        public String Mnemonic { get; set; }
    }
}
