namespace TormeRo.Core.Model.DataTypes
{
    /// <summary>
    /// Represents an act extension.
    /// </summary>
    public class ActExtension : ExtensionBase
    {
    }
}
