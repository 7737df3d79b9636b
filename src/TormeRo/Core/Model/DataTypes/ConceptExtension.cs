namespace TormeRo.Core.Model.DataTypes
{
    /// <summary>
    /// Represents a concept extension.
    /// </summary>
    public class ConceptExtension : ExtensionBase
    {
    }
}
