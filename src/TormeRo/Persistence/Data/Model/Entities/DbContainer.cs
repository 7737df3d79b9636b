using System;

namespace TormeRo.Persistence.Data.Model.Entities
{
    /// <summary>
    /// The database row of a container.
    /// </summary>
    public class DbContainer : DbSubTable
    {
        public decimal? CapacityQuantity { get; set; }

        public decimal? DiameterQuantity { get; set; }

        public decimal? HeightQuantity { get; set; }

        public String LotNumber { get; set; }
    }
}
