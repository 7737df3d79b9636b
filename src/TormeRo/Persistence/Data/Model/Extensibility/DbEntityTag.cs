namespace TormeRo.Persistence.Data.Model.Extensibility
{
    /// <summary>
    /// The database row of an entity tag.
    /// </summary>
    public class DbEntityTag : DbTagBase
    {
    }
}
