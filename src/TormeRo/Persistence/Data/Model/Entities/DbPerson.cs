/*
 * Sub-table row adding person details to an entity version row, whose key it holds in the
 * inherited ParentKey.
 */
using System;

namespace TormeRo.Persistence.Data.Model.Entities
{
    /// <summary>
    /// The database row of a person.
    /// </summary>
    public class DbPerson : DbSubTable
    {
        public DateTime? DateOfBirth { get; set; }

        /// <summary>
        /// Each date keeps its precision in a separate string column beside the date value.
        /// </summary>
        public String DateOfBirthPrecision { get; set; }

        public DateTime? DeceasedDate { get; set; }

        public String DeceasedDatePrecision { get; set; }

        public Guid? OccupationKey { get; set; }

        public Guid? VipStatusKey { get; set; }

        public Guid? NationalityKey { get; set; }

        public Guid? GenderConceptKey { get; set; }

        public Guid? MaritalStatusKey { get; set; }
    }
}
