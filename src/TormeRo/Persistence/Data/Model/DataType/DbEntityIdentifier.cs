namespace TormeRo.Persistence.Data.Model.DataType
{
    /// <summary>
    /// The database row of an entity identifier.
    /// </summary>
    public class DbEntityIdentifier : DbIdentifierBase
    {
    }
}
