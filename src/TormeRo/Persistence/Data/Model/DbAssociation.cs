using System;

namespace TormeRo.Persistence.Data.Model
{
    /// <summary>
    /// Base of rows that link a source row to something else.
    /// </summary>
    public abstract class DbAssociation : DbIdentified
    {
        public Guid SourceKey { get; set; }
    }
}
