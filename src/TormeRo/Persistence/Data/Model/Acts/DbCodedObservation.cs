using System;

namespace TormeRo.Persistence.Data.Model.Acts
{
    /// <summary>
    /// The database row of a coded observation.
    /// </summary>
    public class DbCodedObservation : DbSubTable
    {
        /// <summary>
        /// Mapped from ValueKey on the model.
        /// </summary>
        public Guid Value { get; set; }
    }
}
