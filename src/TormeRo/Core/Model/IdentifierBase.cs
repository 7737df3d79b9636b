/*
 * Shared fields of identifiers: the value, its type and identity domain keys, issue and expiry
 * times, a check digit and a reliability; ActIdentifier and EntityIdentifier add nothing to it.
 */
using System;

namespace TormeRo.Core.Model
{
    /// <summary>
    /// Represents an identifier base.
    /// </summary>
    public abstract class IdentifierBase : VersionedAssociation
    {
        public String Value { get; set; }

        public Guid? IdentifierTypeKey { get; set; }

        public Guid? IdentityDomainKey { get; set; }

        public DateTimeOffset? IssueDate { get; set; }

        public DateTimeOffset? ExpiryDate { get; set; }

        public String CheckDigit { get; set; }

        public int Reliability { get; set; }
    }
}
