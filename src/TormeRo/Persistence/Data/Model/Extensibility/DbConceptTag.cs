namespace TormeRo.Persistence.Data.Model.Extensibility
{
    /// <summary>
    /// The database row of a concept tag.
    /// </summary>
    public class DbConceptTag : DbTagBase
    {
    }
}
