namespace TormeRo.Persistence.Data.Model.Extensibility
{
    /// <summary>
    /// The database row of a concept extension.
    /// </summary>
    public class DbConceptExtension : DbExtensionBase
    {
    }
}
