/*
 * Describes an identity domain by its names, OID, URL and description, with optional policy and
 * classification keys, and holds its regex, custom validator and check-digit algorithm only as
 * strings.
 */
using System;

namespace TormeRo.Core.Model.DataTypes
{
    /// <summary>
    /// Represents an identity domain.
    /// </summary>
    public class IdentityDomain : NonVersionedEntityData
    {
        public String Name { get; set; }

        public String DomainName { get; set; }

        public String Oid { get; set; }

        public String Description { get; set; }

        public String Url { get; set; }

        public Guid? PolicyKey { get; set; }

        public String ValidationRegex { get; set; }

        public String CustomValidator { get; set; }

        public String CheckDigitAlgorithm { get; set; }

        /// <summary>
        /// This is not nullable, so it reads as false unless it is set.
        /// </summary>
        public bool IsUnique { get; set; }

        public Guid? IdentifierClassificationKey { get; set; }
    }
}
