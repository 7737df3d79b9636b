using System;

namespace TormeRo.Core.Model
{
    /// <summary>
    /// Represents an extension base.
    /// </summary>
    public abstract class ExtensionBase : VersionedAssociation
    {
        public Guid? ExtensionTypeKey { get; set; }

        public byte[] ExtensionValueData { get; set; }
    }
}
