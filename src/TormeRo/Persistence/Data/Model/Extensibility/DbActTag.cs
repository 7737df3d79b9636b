namespace TormeRo.Persistence.Data.Model.Extensibility
{
    /// <summary>
    /// The database row of an act tag.
    /// </summary>
    public class DbActTag : DbTagBase
    {
    }
}
