using System;

namespace TormeRo.Persistence.Data.Model
{
    /// <summary>
    /// Base of every database row that has a key.
    /// </summary>
    public abstract class DbIdentified
    {
        public Guid Key { get; set; }
    }
}
