namespace TormeRo.Core.Model.DataTypes
{
    /// <summary>
    /// Represents an act note.
    /// </summary>
    public class ActNote : NoteBase
    {
    }
}
