using System;

namespace TormeRo.Core.Model
{
    /// <summary>
    /// Represents a tag base.
    /// </summary>
    public abstract class TagBase : BaseEntityAssociation
    {
        public String TagKey { get; set; }

        public String Value { get; set; }
    }
}
