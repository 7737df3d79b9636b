using System;

namespace TormeRo.Persistence.Data.Model.Entities
{
    /// <summary>
    /// The database row of a person language communication.
    /// </summary>
    public class DbPersonLanguageCommunication : DbVersionedAssociation
    {
        public String LanguageCode { get; set; }

        public bool IsPreferred { get; set; }

        public String ExternalKey { get; set; }
    }
}
