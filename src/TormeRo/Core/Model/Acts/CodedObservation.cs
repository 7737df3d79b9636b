using System;

namespace TormeRo.Core.Model.Acts
{
    /// <summary>
    /// Represents a coded observation.
    /// </summary>
    public class CodedObservation : Observation
    {
        /// <summary>
        /// Stored as Value on the row.
        /// </summary>
        public Guid? ValueKey { get; set; }
    }
}
