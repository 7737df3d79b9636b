using System;

namespace TormeRo.Core.Model
{
    /// <summary>
    /// Represents a note base.
    /// </summary>
    public abstract class NoteBase : VersionedAssociation
    {
        public String Text { get; set; }

        public Guid? AuthorKey { get; set; }
    }
}
