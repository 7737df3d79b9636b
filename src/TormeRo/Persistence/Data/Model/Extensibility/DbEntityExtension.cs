namespace TormeRo.Persistence.Data.Model.Extensibility
{
    /// <summary>
    /// The database row of an entity extension.
    /// </summary>
    public class DbEntityExtension : DbExtensionBase
    {
    }
}
