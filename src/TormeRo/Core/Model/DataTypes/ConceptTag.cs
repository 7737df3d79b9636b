namespace TormeRo.Core.Model.DataTypes
{
    /// <summary>
    /// Represents a concept tag.
    /// </summary>
    public class ConceptTag : TagBase
    {
    }
}
