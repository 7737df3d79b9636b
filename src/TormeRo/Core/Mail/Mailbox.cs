/*
 * Named mailbox record carrying creation and obsoletion audit values and an owner key.
 */
using System;
using TormeRo.Core.Model;

namespace TormeRo.Core.Mail
{
    /// <summary>
    /// Represents a mailbox.
    /// </summary>
    public class Mailbox : BaseEntityData
    {
        public Guid OwnerKey { get; set; }

        public String Name { get; set; }
    }
}
