using System;

namespace TormeRo.Persistence.Data.Model
{
    /// <summary>
    /// The database row of a note base.
    /// </summary>
    public abstract class DbNoteBase : DbVersionedAssociation
    {
        public String Text { get; set; }

        public Guid AuthorKey { get; set; }
    }
}
