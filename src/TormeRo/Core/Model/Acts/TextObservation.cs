using System;

namespace TormeRo.Core.Model.Acts
{
    /// <summary>
    /// Represents a text observation.
    /// </summary>
    public class TextObservation : Observation
    {
        public String Value { get; set; }
    }
}
