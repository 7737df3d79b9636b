namespace TormeRo.Persistence.Data.Model.Extensibility
{
    /// <summary>
    /// The database row of an entity note.
    /// </summary>
    public class DbEntityNote : DbNoteBase
    {
    }
}
