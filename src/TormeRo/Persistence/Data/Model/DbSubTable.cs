using System;

namespace TormeRo.Persistence.Data.Model
{
    /// <summary>
    /// Base of the rows that extend a version row; ParentKey holds the key of that version.
    /// </summary>
    public abstract class DbSubTable
    {
        public Guid ParentKey { get; set; }
    }
}
