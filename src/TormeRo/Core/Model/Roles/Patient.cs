/*
 * A person with patient details: an optional multiple-birth order and keys for education level,
 * living arrangement, ethnic group and religious affiliation.
 */
using System;
using TormeRo.Core.Model.Entities;

namespace TormeRo.Core.Model.Roles
{
    /// <summary>
    /// Represents a patient.
    /// </summary>
    public class Patient : Person
    {
        public int? MultipleBirthOrder { get; set; }

        public Guid? EducationLevelKey { get; set; }

        public Guid? LivingArrangementKey { get; set; }

        public Guid? EthnicGroupKey { get; set; }

        public Guid? ReligiousAffiliationKey { get; set; }
    }
}
