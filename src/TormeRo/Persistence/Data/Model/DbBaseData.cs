using System;

namespace TormeRo.Persistence.Data.Model
{
    /// <summary>
    /// Base of rows that carry creation and obsoletion audit columns.
    /// </summary>
    public abstract class DbBaseData : DbIdentified
    {
        public Guid CreatedByKey { get; set; }

        public DateTimeOffset CreationTime { get; set; }

        public Guid? ObsoletedByKey { get; set; }

        public DateTimeOffset? ObsoletionTime { get; set; }
    }
}
