using System;

namespace TormeRo.Persistence.Data.Model.Mail
{
    /// <summary>
    /// The database row of a mailbox.
    /// </summary>
    public class DbMailbox : DbBaseData
    {
        public Guid OwnerKey { get; set; }

        public String Name { get; set; }
    }
}
