namespace TormeRo.Persistence.Data.Model.Acts
{
    /// <summary>
    /// The database row of a boolean observation.
    /// </summary>
    public class DbBooleanObservation : DbSubTable
    {
        public bool? Value { get; set; }
    }
}
