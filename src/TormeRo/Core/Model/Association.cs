using System;

namespace TormeRo.Core.Model
{
    /// <summary>
    /// Base of objects that link a source object to something else.
    /// </summary>
    public abstract class Association : IdentifiedData
    {
        public Guid? SourceEntityKey { get; set; }
    }
}
