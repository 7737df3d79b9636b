/*
 * A manufactured material with an optional capacity, diameter and height, each stored as a bare
 * decimal with no unit of its own.
 */
namespace TormeRo.Core.Model.Entities
{
    /// <summary>
    /// Represents a container.
    /// </summary>
    public class Container : ManufacturedMaterial
    {
        public decimal? CapacityQuantity { get; set; }

        public decimal? DiameterQuantity { get; set; }

        public decimal? HeightQuantity { get; set; }
    }
}
