/*
 * Describes a code system by name, OID, domain, URL and description, keeps its version as free
 * text, and carries update audit values.
 */
using System;

namespace TormeRo.Core.Model.DataTypes
{
    /// <summary>
    /// Represents a code system.
    /// </summary>
    public class CodeSystem : NonVersionedEntityData
    {
        public String Name { get; set; }

        public String Oid { get; set; }

        public String Domain { get; set; }

        public String Url { get; set; }

        public String VersionText { get; set; }

        public String Description { get; set; }
    }
}
