/*
 * Holds a patient's columns in a sub-table row: a nullable birth order and nullable keys for
 * education level, living arrangement, ethnic group and religious affiliation.
 */
using System;

namespace TormeRo.Persistence.Data.Model.Roles
{
    /// <summary>
    /// The database row of a patient.
    /// </summary>
    public class DbPatient : DbSubTable
    {
        public int? MultipleBirthOrder { get; set; }

        public Guid? EducationLevelKey { get; set; }

        public Guid? LivingArrangementKey { get; set; }

        public Guid? EthnicGroupKey { get; set; }

        public Guid? ReligiousAffiliationKey { get; set; }
    }
}
