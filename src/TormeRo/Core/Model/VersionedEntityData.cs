using System;

namespace TormeRo.Core.Model
{
    /// <summary>
    /// Base of business objects that are stored as a chain of versions.
    /// </summary>
    public abstract class VersionedEntityData : BaseEntityData
    {
        public Guid? VersionKey { get; set; }

        public long? VersionSequence { get; set; }

        public Guid? PreviousVersionKey { get; set; }

        public bool IsHeadVersion { get; set; }
    }
}
