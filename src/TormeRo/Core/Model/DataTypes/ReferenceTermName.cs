using System;

namespace TormeRo.Core.Model.DataTypes
{
    /// <summary>
    /// Represents a reference term name.
    /// </summary>
    public class ReferenceTermName : BaseEntityAssociation
    {
        /// <summary>
        /// Stored as LanguageCode on the row.
        /// </summary>
        public String Language { get; set; }

        /// <summary>
        /// Stored as Value on the row.
        /// </summary>
        public String Name { get; set; }
    }
}
