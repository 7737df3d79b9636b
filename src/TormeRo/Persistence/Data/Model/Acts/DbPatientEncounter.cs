using System;

namespace TormeRo.Persistence.Data.Model.Acts
{
    /// <summary>
    /// The database row of a patient encounter.
    /// </summary>
    public class DbPatientEncounter : DbSubTable
    {
        public Guid DischargeDispositionKey { get; set; }

        public Guid AdmissionSourceTypeKey { get; set; }
    }
}
