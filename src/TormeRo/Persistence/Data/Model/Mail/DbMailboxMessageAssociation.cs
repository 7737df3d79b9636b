using System;

namespace TormeRo.Persistence.Data.Model.Mail
{
    /// <summary>
    /// The database row of a mailbox message association.
    /// </summary>
    public class DbMailboxMessageAssociation : DbAssociation
    {
        public Guid TargetKey { get; set; }

        public int MailStatusFlag { get; set; }
    }
}
