namespace TormeRo.Persistence.Data.Model.Extensibility
{
    /// <summary>
    /// The database row of an act note.
    /// </summary>
    public class DbActNote : DbNoteBase
    {
    }
}
