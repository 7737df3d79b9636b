namespace TormeRo.Core.Model.Entities
{
    /// <summary>
    /// Represents a place.
    /// </summary>
    public class Place : Entity
    {
        public bool IsMobile { get; set; }
    }
}
