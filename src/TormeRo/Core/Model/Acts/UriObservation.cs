/*
 * Records an observation whose value is a string, together with a MIME type, a hash, a content
 * class key and an optional availability window made of two nullable times.
 */
using System;

namespace TormeRo.Core.Model.Acts
{
    /// <summary>
    /// Represents an uri observation.
    /// </summary>
    public class UriObservation : Observation
    {
        public Guid? ContentClassKey { get; set; }

        public String MimeType { get; set; }

        public String Hash { get; set; }

        public String Value { get; set; }

        public DateTimeOffset? AvailabilityStartTime { get; set; }

        public DateTimeOffset? AvailabilityStopTime { get; set; }
    }
}
