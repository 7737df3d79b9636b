using System;

namespace TormeRo.Persistence.Data.Model.Entities
{
    /// <summary>
    /// The database row of a telecom address.
    /// </summary>
    public class DbTelecomAddress : DbVersionedAssociation
    {
        public Guid TelecomUseKey { get; set; }

        public Guid? TypeConceptKey { get; set; }

        public String Value { get; set; }

        public String ExternalKey { get; set; }
    }
}
