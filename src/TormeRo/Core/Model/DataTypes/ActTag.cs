namespace TormeRo.Core.Model.DataTypes
{
    /// <summary>
    /// Represents an act tag.
    /// </summary>
    public class ActTag : TagBase
    {
    }
}
