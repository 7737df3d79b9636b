namespace TormeRo.Core.Model.Entities
{
    /// <summary>
    /// Represents an entity address component.
    /// </summary>
    public class EntityAddressComponent : ComponentBase
    {
    }
}
