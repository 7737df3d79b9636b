using System;

namespace TormeRo.Core.Model
{
    /// <summary>
    /// Base of business objects that are updated in place and carry update audit values.
    /// </summary>
    public abstract class NonVersionedEntityData : BaseEntityData
    {
        public Guid? UpdatedByKey { get; set; }

        public DateTimeOffset? UpdatedTime { get; set; }
    }
}
