using System;

namespace TormeRo.Core.Mail
{
    /// <summary>
    /// Mail status flags.
    /// </summary>
    [Flags]
    public enum MailStatusFlags
    {
    }
}
