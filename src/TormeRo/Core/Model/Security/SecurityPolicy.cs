/*
 * Holds a security policy as plain settable properties, with identity and audit members inherited
 * from BaseEntityData.
 */
using System;

namespace TormeRo.Core.Model.Security
{
    /// <summary>
    /// Represents a security policy.
    /// </summary>
    public class SecurityPolicy : BaseEntityData
    {
        public String Handler { get; set; }

        public String Name { get; set; }

        public bool IsPublic { get; set; }

        public bool CanOverride { get; set; }

        public String Oid { get; set; }

        /// <summary>
        /// Nullable, so a policy may carry no class concept.
        /// </summary>
        public Guid? ClassConceptKey { get; set; }
    }
}
