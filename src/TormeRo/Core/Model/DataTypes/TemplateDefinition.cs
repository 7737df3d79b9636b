/*
 * Identifies a template by OID, name and mnemonic, adds a description, and is updated in place
 * with audit values.
 */
using System;

namespace TormeRo.Core.Model.DataTypes
{
    /// <summary>
    /// Represents a template definition.
    /// </summary>
    public class TemplateDefinition : NonVersionedEntityData
    {
        public String Oid { get; set; }

        public String Name { get; set; }

        public String Mnemonic { get; set; }

        public String Description { get; set; }
    }
}
