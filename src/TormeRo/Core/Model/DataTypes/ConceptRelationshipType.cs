using System;

namespace TormeRo.Core.Model.DataTypes
{
    /// <summary>
    /// Represents a concept relationship type.
    /// </summary>
    public class ConceptRelationshipType : NonVersionedEntityData
    {
        public String Name { get; set; }

        public String Mnemonic { get; set; }
    }
}
