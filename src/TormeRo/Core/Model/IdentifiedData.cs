using System;

namespace TormeRo.Core.Model
{
    /// <summary>
    /// Base of every business object that has a key.
    /// </summary>
    public abstract class IdentifiedData
    {
        public Guid? Key { get; set; }
    }
}
