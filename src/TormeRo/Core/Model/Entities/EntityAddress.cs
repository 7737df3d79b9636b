using System;

namespace TormeRo.Core.Model.Entities
{
    /// <summary>
    /// Represents an entity address.
    /// </summary>
    public class EntityAddress : VersionedAssociation
    {
        /// <summary>
        /// Stored as UseConceptKey on the row.
        /// </summary>
        public Guid? AddressUseKey { get; set; }

        public String ExternalKey { get; set; }
    }
}
