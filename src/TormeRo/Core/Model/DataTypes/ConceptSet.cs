/*
 * Names a concept set by name, mnemonic, OID and URL, and holds no list of members itself.
 */
using System;

namespace TormeRo.Core.Model.DataTypes
{
    /// <summary>
    /// Represents a concept set.
    /// </summary>
    public class ConceptSet : NonVersionedEntityData
    {
        public String Name { get; set; }

        public String Mnemonic { get; set; }

        public String Oid { get; set; }

        public String Url { get; set; }
    }
}
