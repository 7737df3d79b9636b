namespace TormeRo.Core.Model.DataTypes
{
    /// <summary>
    /// Represents an act identifier.
    /// </summary>
    public class ActIdentifier : IdentifierBase
    {
    }
}
