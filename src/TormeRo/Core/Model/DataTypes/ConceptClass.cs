using System;

namespace TormeRo.Core.Model.DataTypes
{
    /// <summary>
    /// Represents a concept class.
    /// </summary>
    public class ConceptClass : NonVersionedEntityData
    {
        public String Name { get; set; }

        public String Mnemonic { get; set; }
    }
}
