/*
 * An entity with birth and death dates, each paired with a nullable DatePrecision, plus optional
 * keys for occupation, VIP status, nationality, gender and marital status; Patient and UserEntity
 * extend it.
 */
using System;
using TormeRo.Core.Model.DataTypes;

namespace TormeRo.Core.Model.Entities
{
    /// <summary>
    /// Represents a person.
    /// </summary>
    public class Person : Entity
    {
        public DateTime? DateOfBirth { get; set; }

        public DatePrecision? DateOfBirthPrecision { get; set; }

        public DateTime? DeceasedDate { get; set; }

        public DatePrecision? DeceasedDatePrecision { get; set; }

        public Guid? OccupationKey { get; set; }

        public Guid? VipStatusKey { get; set; }

        public Guid? NationalityKey { get; set; }

        public Guid? GenderConceptKey { get; set; }

        public Guid? MaritalStatusKey { get; set; }
    }
}
