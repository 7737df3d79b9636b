using System;

namespace TormeRo.Core.Model.Entities
{
    /// <summary>
    /// Represents a person language communication.
    /// </summary>
    public class PersonLanguageCommunication : VersionedAssociation
    {
        public String LanguageCode { get; set; }

        public bool IsPreferred { get; set; }

        public String ExternalKey { get; set; }
    }
}
