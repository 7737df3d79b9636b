namespace TormeRo.Core.Model.Acts
{
    /// <summary>
    /// Represents a boolean observation.
    /// </summary>
    public class BooleanObservation : Observation
    {
        public bool? Value { get; set; }
    }
}
