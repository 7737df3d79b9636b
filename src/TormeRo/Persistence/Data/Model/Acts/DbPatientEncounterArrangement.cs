using System;

namespace TormeRo.Persistence.Data.Model.Acts
{
    /// <summary>
    /// The database row of a patient encounter arrangement.
    /// </summary>
    public class DbPatientEncounterArrangement : DbVersionedAssociation
    {
        public Guid ArrangementTypeKey { get; set; }

        public DateTimeOffset? StartTime { get; set; }

        public DateTimeOffset? StopTime { get; set; }
    }
}
