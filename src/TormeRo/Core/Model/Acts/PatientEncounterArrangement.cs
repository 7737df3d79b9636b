using System;

namespace TormeRo.Core.Model.Acts
{
    /// <summary>
    /// Represents a patient encounter arrangement.
    /// </summary>
    public class PatientEncounterArrangement : VersionedAssociation
    {
        public Guid? ArrangementTypeKey { get; set; }

        public DateTimeOffset? StartTime { get; set; }

        public DateTimeOffset? StopTime { get; set; }
    }
}
