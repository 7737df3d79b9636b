using System;

namespace TormeRo.Core.Model
{
    /// <summary>
    /// Base of business objects that carry creation and obsoletion audit values.
    /// </summary>
    public abstract class BaseEntityData : IdentifiedData
    {
        public Guid? CreatedByKey { get; set; }

        public DateTimeOffset CreationTime { get; set; }

        public Guid? ObsoletedByKey { get; set; }

        public DateTimeOffset? ObsoletionTime { get; set; }
    }
}
