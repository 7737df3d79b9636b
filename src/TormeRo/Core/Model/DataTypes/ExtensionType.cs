/*
 * Extension type, updated in place, pairing a name and URI with a handler Type.
 */
using System;

namespace TormeRo.Core.Model.DataTypes
{
    /// <summary>
    /// Represents an extension type.
    /// </summary>
    public class ExtensionType : NonVersionedEntityData
    {
        public String Name { get; set; }

        public String Uri { get; set; }

        public Type ExtensionHandler { get; set; }
    }
}
