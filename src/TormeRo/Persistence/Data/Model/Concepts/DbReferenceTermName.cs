using System;

namespace TormeRo.Persistence.Data.Model.Concepts
{
    /// <summary>
    /// The database row of a reference term name.
    /// </summary>
    public class DbReferenceTermName : DbBaseAssociation
    {
        /// <summary>
        /// Mapped from Language on the model.
        /// </summary>
        public String LanguageCode { get; set; }

        /// <summary>
        /// Mapped from Name on the model.
        /// </summary>
        public String Value { get; set; }
    }
}
