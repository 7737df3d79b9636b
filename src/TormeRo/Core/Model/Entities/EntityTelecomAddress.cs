using System;

namespace TormeRo.Core.Model.Entities
{
    /// <summary>
    /// Represents an entity telecom address.
    /// </summary>
    public class EntityTelecomAddress : VersionedAssociation
    {
        /// <summary>
        /// Stored as TelecomUseKey on the row.
        /// </summary>
        public Guid? AddressUseKey { get; set; }

        public Guid? TypeConceptKey { get; set; }

        public String Value { get; set; }

        public String ExternalKey { get; set; }
    }
}
