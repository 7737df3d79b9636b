namespace TormeRo.Persistence.Data.Model.DataType
{
    /// <summary>
    /// The database row of an act identifier.
    /// </summary>
    public class DbActIdentifier : DbIdentifierBase
    {
    }
}
