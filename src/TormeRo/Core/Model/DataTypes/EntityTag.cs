namespace TormeRo.Core.Model.DataTypes
{
    /// <summary>
    /// Represents an entity tag.
    /// </summary>
    public class EntityTag : TagBase
    {
    }
}
