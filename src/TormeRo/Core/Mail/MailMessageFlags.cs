using System;

namespace TormeRo.Core.Mail
{
    /// <summary>
    /// Mail message flags.
    /// </summary>
    [Flags]
    public enum MailMessageFlags
    {
    }
}
