namespace TormeRo.Core.Model.DataTypes
{
    /// <summary>
    /// Represents a geo tag.
    /// </summary>
    public class GeoTag : IdentifiedData
    {
        public double? Lat { get; set; }

        public double? Lng { get; set; }
    }
}
