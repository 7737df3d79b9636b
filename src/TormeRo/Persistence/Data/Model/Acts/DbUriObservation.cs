/*
 * Sub-table row holding a URI observation's value and content details, tied to its parent version
 * row through the inherited ParentKey.
 */
using System;

namespace TormeRo.Persistence.Data.Model.Acts
{
    /// <summary>
    /// The database row of an uri observation.
    /// </summary>
    public class DbUriObservation : DbSubTable
    {
        public Guid ContentClassKey { get; set; }

        public String MimeType { get; set; }

        public String Hash { get; set; }

        public String Value { get; set; }

        /// <summary>
        /// Either availability bound may be null.
        /// </summary>
        public DateTimeOffset? AvailabilityStartTime { get; set; }

        public DateTimeOffset? AvailabilityStopTime { get; set; }
    }
}
