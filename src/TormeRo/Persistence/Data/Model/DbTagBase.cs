using System;

namespace TormeRo.Persistence.Data.Model
{
    /// <summary>
    /// The database row of a tag base.
    /// </summary>
    public abstract class DbTagBase : DbBaseAssociation
    {
        public String TagKey { get; set; }

        public String Value { get; set; }
    }
}
