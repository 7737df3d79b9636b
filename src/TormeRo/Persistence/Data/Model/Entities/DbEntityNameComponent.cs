namespace TormeRo.Persistence.Data.Model.Entities
{
    /// <summary>
    /// The database row of an entity name component.
    /// </summary>
    public class DbEntityNameComponent : DbComponentBase
    {
    }
}
