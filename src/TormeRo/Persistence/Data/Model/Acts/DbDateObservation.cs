using System;

namespace TormeRo.Persistence.Data.Model.Acts
{
    /// <summary>
    /// The database row of a date observation.
    /// </summary>
    public class DbDateObservation : DbSubTable
    {
        public DateTime Value { get; set; }

        public String ValuePrecision { get; set; }
    }
}
