using System;

namespace TormeRo.Persistence.Data.Model
{
    /// <summary>
    /// Base of association rows that carry creation and obsoletion audit columns.
    /// </summary>
    public abstract class DbBaseAssociation : DbBaseData
    {
        public Guid SourceKey { get; set; }
    }
}
