using System;

namespace TormeRo.Core.Model.Acts
{
    /// <summary>
    /// Represents a quantity observation.
    /// </summary>
    public class QuantityObservation : Observation
    {
        public Guid? UnitOfMeasureKey { get; set; }

        public decimal? Value { get; set; }
    }
}
