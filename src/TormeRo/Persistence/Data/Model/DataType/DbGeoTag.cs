namespace TormeRo.Persistence.Data.Model.DataType
{
    /// <summary>
    /// The database row of a geo tag.
    /// </summary>
    public class DbGeoTag : DbIdentified
    {
        public double Lat { get; set; }

        public double Lng { get; set; }
    }
}
