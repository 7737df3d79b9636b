namespace TormeRo.Persistence.Data.Model.Extensibility
{
    /// <summary>
    /// The database row of an act extension.
    /// </summary>
    public class DbActExtension : DbExtensionBase
    {
    }
}
