using System;

namespace TormeRo.Persistence.Data.Model.Acts
{
    /// <summary>
    /// The database row of a quantity observation.
    /// </summary>
    public class DbQuantityObservation : DbSubTable
    {
        public Guid UnitOfMeasureKey { get; set; }

        public decimal Value { get; set; }
    }
}
