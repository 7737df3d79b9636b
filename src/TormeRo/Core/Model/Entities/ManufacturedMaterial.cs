using System;

namespace TormeRo.Core.Model.Entities
{
    /// <summary>
    /// Represents a manufactured material.
    /// </summary>
    public class ManufacturedMaterial : Material
    {
        public String LotNumber { get; set; }
    }
}
