using System;

namespace TormeRo.Persistence.Data.Model.Extensibility
{
    /// <summary>
    /// The database row of an extension type.
    /// </summary>
    public class DbExtensionType : DbNonVersionedBaseData
    {
        public String Name { get; set; }

        public String Uri { get; set; }

        public String ExtensionHandler { get; set; }
    }
}
