using System;

namespace TormeRo.Core.Model
{
    /// <summary>
    /// Base of associations that carry creation and obsoletion audit values.
    /// </summary>
    public abstract class BaseEntityAssociation : BaseEntityData
    {
        public Guid? SourceEntityKey { get; set; }
    }
}
