namespace TormeRo.Core.Model.DataTypes
{
    /// <summary>
    /// Represents an entity identifier.
    /// </summary>
    public class EntityIdentifier : IdentifierBase
    {
    }
}
