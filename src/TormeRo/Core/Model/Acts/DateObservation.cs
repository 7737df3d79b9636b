using System;
using TormeRo.Core.Model.DataTypes;

namespace TormeRo.Core.Model.Acts
{
    /// <summary>
    /// Represents a date observation.
    /// </summary>
    public class DateObservation : Observation
    {
        public DateTime? Value { get; set; }

        public DatePrecision? ValuePrecision { get; set; }
    }
}
