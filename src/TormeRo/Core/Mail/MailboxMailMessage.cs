using System;
using TormeRo.Core.Model;

namespace TormeRo.Core.Mail
{
    /// <summary>
    /// Represents a mailbox mail message.
    /// </summary>
    public class MailboxMailMessage : Association
    {
        public Guid TargetKey { get; set; }

        public MailStatusFlags MailStatusFlag { get; set; }
    }
}
