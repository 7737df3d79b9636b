namespace TormeRo.Core.Model.Acts
{
    /// <summary>
    /// Represents a numeric observation.
    /// </summary>
    public class NumericObservation : Observation
    {
        public decimal? Value { get; set; }
    }
}
