using System;

namespace TormeRo.Persistence.Data.Model
{
    /// <summary>
    /// Base of version rows: one row for each version of a versioned object.
    /// </summary>
    public abstract class DbVersionedData : DbBaseData
    {
        public Guid VersionKey { get; set; }

        public long? VersionSequenceId { get; set; }

        public Guid? ReplacesVersionKey { get; set; }

        public bool IsHeadVersion { get; set; }
    }
}
