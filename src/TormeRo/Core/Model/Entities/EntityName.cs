using System;

namespace TormeRo.Core.Model.Entities
{
    /// <summary>
    /// Represents an entity name.
    /// </summary>
    public class EntityName : VersionedAssociation
    {
        /// <summary>
        /// Stored as UseConceptKey on the row.
        /// </summary>
        public Guid? NameUseKey { get; set; }

        public String ExternalKey { get; set; }
    }
}
