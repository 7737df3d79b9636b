namespace TormeRo.Core.Model.Entities
{
    /// <summary>
    /// Represents an entity name component.
    /// </summary>
    public class EntityNameComponent : ComponentBase
    {
    }
}
