namespace TormeRo.Core.Model.Security
{
    /// <summary>
    /// Policy grant type.
    /// </summary>
    public enum PolicyGrantType
    {
    }
}
