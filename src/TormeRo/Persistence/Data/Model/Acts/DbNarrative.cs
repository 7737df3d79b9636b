using System;

namespace TormeRo.Persistence.Data.Model.Acts
{
    /// <summary>
    /// The database row of a narrative.
    /// </summary>
    public class DbNarrative : DbSubTable
    {
        public String VersionNumber { get; set; }

        public String LanguageCode { get; set; }

        public String Title { get; set; }

        public String MimeType { get; set; }

        public String Text { get; set; }
    }
}
