using System;

namespace TormeRo.Core.Model.DataTypes
{
    /// <summary>
    /// Represents a reference term.
    /// </summary>
    public class ReferenceTerm : NonVersionedEntityData
    {
        public Guid? CodeSystemKey { get; set; }

        public String Mnemonic { get; set; }
    }
}
