/*
 * Holds an act's own fields on top of VersionedEntityData, and refers to its template, concepts
 * and geo tag only by nullable Guid keys rather than by loaded objects.
 */
using System;

namespace TormeRo.Core.Model.Acts
{
    /// <summary>
    /// Represents an act.
    /// </summary>
    public class Act : VersionedEntityData
    {
        public Guid? TemplateKey { get; set; }

        public Guid? ClassConceptKey { get; set; }

        public Guid? MoodConceptKey { get; set; }

        /// <summary>
        /// This is not nullable, so an act with no stated negation reads as false.
        /// </summary>
        public bool IsNegated { get; set; }

        public DateTimeOffset? ActTime { get; set; }

        public DateTimeOffset? StartTime { get; set; }

        public DateTimeOffset? StopTime { get; set; }

        public Guid? ReasonConceptKey { get; set; }

        public Guid? ObsoletionReasonKey { get; set; }

        public Guid? StatusConceptKey { get; set; }

        public Guid? TypeConceptKey { get; set; }

        public Guid? GeoTagKey { get; set; }
    }
}
