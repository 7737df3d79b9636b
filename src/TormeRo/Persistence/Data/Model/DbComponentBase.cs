using System;

namespace TormeRo.Persistence.Data.Model
{
    /// <summary>
    /// The database row of a component base.
    /// </summary>
    public abstract class DbComponentBase : DbAssociation
    {
        public String Value { get; set; }

        public Guid? ComponentTypeKey { get; set; }

        public int? OrderSequence { get; set; }
    }
}
