/*
 * Shared columns for identifier rows such as act and entity identifiers, each valid between the
 * source versions held in the inherited effective and obsolete sequence columns.
 */
using System;

namespace TormeRo.Persistence.Data.Model
{
    /// <summary>
    /// The database row of an identifier base.
    /// </summary>
    public abstract class DbIdentifierBase : DbVersionedAssociation
    {
        public String Value { get; set; }

        public Guid? TypeKey { get; set; }

        public Guid IdentityDomainKey { get; set; }

        public DateTime? IssueDate { get; set; }

        public DateTime? ExpiryDate { get; set; }

        public String CheckDigit { get; set; }

        public int Reliability { get; set; }
    }
}
