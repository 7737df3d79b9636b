using System;

namespace TormeRo.Persistence.Data.Model.Extensibility
{
    /// <summary>
    /// The database row of a template definition.
    /// </summary>
    public class DbTemplateDefinition : DbNonVersionedBaseData
    {
        public String Oid { get; set; }

        public String Name { get; set; }

        public String Mnemonic { get; set; }

        public String Description { get; set; }
    }
}
