using System;

namespace TormeRo.Persistence.Data.Model.Entities
{
    /// <summary>
    /// The database row of a manufactured material.
    /// </summary>
    public class DbManufacturedMaterial : DbSubTable
    {
        public String LotNumber { get; set; }
    }
}
