using System;

namespace TormeRo.Persistence.Data.Model.Acts
{
    /// <summary>
    /// The database row of a text observation.
    /// </summary>
    public class DbTextObservation : DbSubTable
    {
        public String Value { get; set; }
    }
}
