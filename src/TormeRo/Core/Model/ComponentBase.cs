using System;

namespace TormeRo.Core.Model
{
    /// <summary>
    /// Represents a component base.
    /// </summary>
    public abstract class ComponentBase : Association
    {
        public String Value { get; set; }

        public Guid? ComponentTypeKey { get; set; }

        public int? OrderSequence { get; set; }
    }
}
