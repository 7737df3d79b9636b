/*
 * A database row for one version of an act, adding act columns to the version chain and audit
 * columns inherited from DbVersionedData.
 */
using System;

namespace TormeRo.Persistence.Data.Model.Acts
{
    /// <summary>
    /// The database row of an act version.
    /// </summary>
    public class DbActVersion : DbVersionedData
    {
        public Guid? TemplateKey { get; set; }

        /// <summary>
        /// Class, mood, status and type keys are non-nullable, so unlike the Guid? keys they cannot
        /// record an absent value.
        /// </summary>
        public Guid ClassConceptKey { get; set; }

        public Guid MoodConceptKey { get; set; }

        public bool IsNegated { get; set; }

        public DateTimeOffset? ActTime { get; set; }

        public DateTimeOffset? StartTime { get; set; }

        public DateTimeOffset? StopTime { get; set; }

        public Guid? ReasonConceptKey { get; set; }

        public Guid? ObsoletionReasonKey { get; set; }

        public Guid StatusConceptKey { get; set; }

        public Guid TypeConceptKey { get; set; }

        public Guid? GeoTagKey { get; set; }
    }
}
