using System;

namespace TormeRo.Core.Model.Acts
{
    /// <summary>
    /// Represents a patient encounter.
    /// </summary>
    public class PatientEncounter : Act
    {
        public Guid? DischargeDispositionKey { get; set; }

        public Guid? AdmissionSourceTypeKey { get; set; }
    }
}
