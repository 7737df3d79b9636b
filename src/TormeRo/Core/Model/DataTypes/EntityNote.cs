namespace TormeRo.Core.Model.DataTypes
{
    /// <summary>
    /// Represents an entity note.
    /// </summary>
    public class EntityNote : NoteBase
    {
    }
}
