using System;

namespace TormeRo.Persistence.Data.Model
{
    /// <summary>
    /// Base of rows that are updated in place and carry update audit columns.
    /// </summary>
    public abstract class DbNonVersionedBaseData : DbBaseData
    {
        public Guid? UpdatedByKey { get; set; }

        public DateTimeOffset? UpdatedTime { get; set; }
    }
}
