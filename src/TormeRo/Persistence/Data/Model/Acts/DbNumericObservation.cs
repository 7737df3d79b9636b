namespace TormeRo.Persistence.Data.Model.Acts
{
    /// <summary>
    /// The database row of a numeric observation.
    /// </summary>
    public class DbNumericObservation : DbSubTable
    {
        public decimal Value { get; set; }
    }
}
