using System;
using TormeRo.Core.Model;

namespace TormeRo.Core.Mail
{
    /// <summary>
    /// Represents a mail message.
    /// </summary>
    public class MailMessage : NonVersionedEntityData
    {
        public String Body { get; set; }

        public MailMessageFlags Flags { get; set; }

        /// <summary>
        /// Stored as FromInfo on the row.
        /// </summary>
        public String From { get; set; }

        /// <summary>
        /// Stored as ToInfo on the row.
        /// </summary>
        public String To { get; set; }

        /// <summary>
        /// Stored as MessageUtc on the row.
        /// </summary>
        public DateTimeOffset TimeStamp { get; set; }

        public String Subject { get; set; }
    }
}
