using System;

namespace TormeRo.Persistence.Data.Model
{
    /// <summary>
    /// The database row of an extension base.
    /// </summary>
    public abstract class DbExtensionBase : DbVersionedAssociation
    {
        public Guid ExtensionTypeKey { get; set; }

        public byte[] Value { get; set; }
    }
}
