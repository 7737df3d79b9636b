using System;

namespace TormeRo.Persistence.Data.Model.Mail
{
    /// <summary>
    /// The database row of a mail message.
    /// </summary>
    public class DbMailMessage : DbNonVersionedBaseData
    {
        public String Body { get; set; }

        public int Flags { get; set; }

        /// <summary>
        /// Mapped from From on the model.
        /// </summary>
        public String FromInfo { get; set; }

        /// <summary>
        /// Mapped from To on the model.
        /// </summary>
        public String ToInfo { get; set; }

        /// <summary>
        /// Mapped from TimeStamp on the model.
        /// </summary>
        public DateTimeOffset MessageUtc { get; set; }

        public String Subject { get; set; }
    }
}
