/*
 * Adds text content to an act: a title, language, MIME type and text, with its version number kept
 * as a string.
 */
using System;

namespace TormeRo.Core.Model.Acts
{
    /// <summary>
    /// Represents a narrative.
    /// </summary>
    public class Narrative : Act
    {
        public String VersionNumber { get; set; }

        public String LanguageCode { get; set; }

        public String Title { get; set; }

        public String MimeType { get; set; }

        public String Text { get; set; }
    }
}
