namespace TormeRo.Core.Model.DataTypes
{
    /// <summary>
    /// Represents an entity extension.
    /// </summary>
    public class EntityExtension : ExtensionBase
    {
    }
}
