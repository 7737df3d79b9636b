/*
 * Maps a Patient domain object to and from three database records: a DbPatient row with
 * patient-only fields, a DbEntityVersion row with versioning and classification keys, and a
 * DbPerson row with person fields such as birth and deceased dates. Each reverse mapping returns a
 * Patient that holds only the fields of the one record it read. The DbEntityVersion and DbPerson
 * mappings are explicit interface implementations, so callers reach them only through an
 * IModelMapper<Patient, DbEntityVersion> or IModelMapper<Patient, DbPerson> reference. The
 * object-typed overloads go only to the DbPatient pair. The only state is the ModelMapper handed
 * to the constructor, and no call order is needed.
 */
using TormeRo.Core.Model.Entities;
using TormeRo.Core.Model.Map.Builder;
using TormeRo.Core.Model.Roles;
using TormeRo.Persistence.Data.Model;
using TormeRo.Persistence.Data.Model.Entities;
using TormeRo.Persistence.Data.Model.Roles;
using System;

namespace TormeRo.Persistence.Data.ModelMap
{
    /// <summary>
    /// Patient to DB Patient Mapper
    /// </summary>
    public sealed class PatientToDbPatientModelMapper : IModelMapper<Patient, DbPatient>, IModelMapper<Patient, DbEntityVersion>, IModelMapper<Patient, DbPerson>
    {

        // Model mapper
        private TormeRo.Core.Model.Map.ModelMapper m_mapper;

        /// <summary>
        /// Creates a new patient to DBPatient Mapper
        /// </summary>
        public PatientToDbPatientModelMapper(TormeRo.Core.Model.Map.ModelMapper mapper)
        {
            // Keeps the ModelMapper given at construction; no method in this class reads it.
            this.m_mapper = mapper;
        }

        /// <summary>
        /// Gets the source type
        /// </summary>
        public Type SourceType => typeof(Patient);

        /// <summary>
        /// Gets the target type
        /// </summary>
        public Type TargetType => typeof(DbPatient);

        /// <summary>
        /// Map the target to source
        /// </summary>
        public object MapToSource(object o)
        {
            // The untyped entry points throw on null, whereas the typed overloads below return
            // null for a null argument.
            if (o == null)
                throw new ArgumentNullException(nameof(o));

            // A failed cast raises InvalidCastException, which is rethrown as an ArgumentException
            // naming "instance" with the original as inner exception.
            DbPatient p = null;
            try
            {
                p = (DbPatient)o;
            }
            catch (Exception e)
            {
                throw new ArgumentException($"Expected instance of {typeof(DbPatient)}", "instance", e);
            }
            // p is statically DbPatient, so this binds to MapToSource(DbPatient) and does not
            // recurse into this method.
            return this.MapToSource(p);
        }

        /// <summary>
        /// Map source to target
        /// </summary>
        public object MapToTarget(object o)
        {
            // Same null guard as MapToSource(object); a null Patient is rejected here rather than
            // mapped to null.
            if (o == null)
                throw new ArgumentNullException(nameof(o));

            // Any object that is not a Patient ends in ArgumentException, with the cast failure
            // kept as the inner exception.
            Patient p = null;
            try
            {
                p = (Patient)o;
            }
            catch (Exception e)
            {
                throw new ArgumentException($"Expected instance of {typeof(Patient)}", "instance", e);
            }
            // Binds to the typed MapToTarget(Patient) overload, which yields a DbPatient, never a
            // DbEntityVersion or DbPerson.
            return this.MapToTarget(p);
        }
        
        /// <summary>
        /// Map to target
        /// </summary>
        public DbPatient MapToTarget(Patient instance)
        {
            // Null maps to null so callers can pass optional patients without a separate check.
            if (instance == null)
                return null;

            var retVal = new DbPatient();

            // The patient's VersionKey becomes the row's ParentKey, tying the DbPatient row to an
            // entity version. Each nullable field is copied only when set, so an unset value
            // leaves the DbPatient property as DbPatient initializes it.
            if (instance.VersionKey.HasValue) retVal.ParentKey = instance.VersionKey.Value;
            if (instance.MultipleBirthOrder.HasValue) retVal.MultipleBirthOrder = instance.MultipleBirthOrder.Value;
            if (instance.EducationLevelKey.HasValue) retVal.EducationLevelKey = instance.EducationLevelKey.Value;
            if (instance.LivingArrangementKey.HasValue) retVal.LivingArrangementKey = instance.LivingArrangementKey.Value;
            if (instance.EthnicGroupKey.HasValue) retVal.EthnicGroupKey = instance.EthnicGroupKey.Value;
            if (instance.ReligiousAffiliationKey.HasValue) retVal.ReligiousAffiliationKey = instance.ReligiousAffiliationKey.Value;
            return retVal;
        }

        /// <summary>
        /// Map to source object
        /// </summary>
        public Patient MapToSource(DbPatient instance)
        {
            if (instance == null)
                return null;

            // ParentKey is copied back into VersionKey with no HasValue check, so the version link
            // always travels back. For example, ParentKey X gives a Patient whose VersionKey is X.
            var retVal = new Patient()
            {
                VersionKey = instance.ParentKey
            };

            // The optional patient fields come back only when the row holds a value; the rest of
            // the Patient, such as Key and dates, stays unset here.
            if (instance.MultipleBirthOrder.HasValue) retVal.MultipleBirthOrder = instance.MultipleBirthOrder.Value;
            if (instance.EducationLevelKey.HasValue) retVal.EducationLevelKey = instance.EducationLevelKey.Value;
            if (instance.LivingArrangementKey.HasValue) retVal.LivingArrangementKey = instance.LivingArrangementKey.Value;
            if (instance.EthnicGroupKey.HasValue) retVal.EthnicGroupKey = instance.EthnicGroupKey.Value;
            if (instance.ReligiousAffiliationKey.HasValue) retVal.ReligiousAffiliationKey = instance.ReligiousAffiliationKey.Value;
            return retVal;
        }

        /// <summary>
        /// Map to entity version target
        /// </summary>
        DbEntityVersion IModelMapper<Patient, DbEntityVersion>.MapToTarget(Patient instance)
        {
            // Null maps to null, as in the other typed overloads.
            if (instance == null)
                return null;

            var retVal = new DbEntityVersion();
            // Each nullable key on the Patient is copied only when present. A new patient with no
            // Key yet therefore leaves DbEntityVersion.Key as the row initializes it.
            if (instance.Key.HasValue) retVal.Key = instance.Key.Value;
            if (instance.TemplateKey.HasValue) retVal.TemplateKey = instance.TemplateKey.Value;
            if (instance.ClassConceptKey.HasValue) retVal.ClassConceptKey = instance.ClassConceptKey.Value;
            if (instance.DeterminerConceptKey.HasValue) retVal.DeterminerConceptKey = instance.DeterminerConceptKey.Value;
            if (instance.StatusConceptKey.HasValue) retVal.StatusConceptKey = instance.StatusConceptKey.Value;
            if (instance.TypeConceptKey.HasValue) retVal.TypeConceptKey = instance.TypeConceptKey.Value;
            if (instance.VersionKey.HasValue) retVal.VersionKey = instance.VersionKey.Value;
            if (instance.CreationActKey.HasValue) retVal.CreationActKey = instance.CreationActKey.Value;
            if (instance.GeoTagKey.HasValue) retVal.GeoTagKey = instance.GeoTagKey.Value;
            // Two properties change name across the layers: VersionSequence becomes
            // VersionSequenceId and PreviousVersionKey becomes ReplacesVersionKey. The reverse
            // mapping swaps them back.
            if (instance.VersionSequence.HasValue) retVal.VersionSequenceId = instance.VersionSequence.Value;
            if (instance.PreviousVersionKey.HasValue) retVal.ReplacesVersionKey = instance.PreviousVersionKey.Value;
            // IsHeadVersion and CreationTime are copied without a HasValue guard, unlike the
            // nullable keys around them.
            retVal.IsHeadVersion = instance.IsHeadVersion;
            if (instance.CreatedByKey.HasValue) retVal.CreatedByKey = instance.CreatedByKey.Value;
            if (instance.ObsoletedByKey.HasValue) retVal.ObsoletedByKey = instance.ObsoletedByKey.Value;
            retVal.CreationTime = instance.CreationTime;
            if (instance.ObsoletionTime.HasValue) retVal.ObsoletionTime = instance.ObsoletionTime.Value;

            return retVal;
        }

        /// <summary>
        /// Map to source object
        /// </summary>
        Patient IModelMapper<Patient, DbEntityVersion>.MapToSource(DbEntityVersion instance)
        {
            // Null maps to null, matching the forward direction.
            if (instance == null)
                return null;

            var retVal = new Patient();
            // Key, ClassConceptKey, DeterminerConceptKey, StatusConceptKey, VersionKey and
            // CreatedByKey are assigned straight from the row. The other columns are copied only
            // when their HasValue check passes.
            retVal.Key = instance.Key;
            if (instance.TemplateKey.HasValue) retVal.TemplateKey = instance.TemplateKey.Value;
            retVal.ClassConceptKey = instance.ClassConceptKey;
            retVal.DeterminerConceptKey = instance.DeterminerConceptKey;
            retVal.StatusConceptKey = instance.StatusConceptKey;
            if (instance.TypeConceptKey.HasValue) retVal.TypeConceptKey = instance.TypeConceptKey.Value;
            retVal.VersionKey = instance.VersionKey;
            if (instance.CreationActKey.HasValue) retVal.CreationActKey = instance.CreationActKey.Value;
            if (instance.GeoTagKey.HasValue) retVal.GeoTagKey = instance.GeoTagKey.Value;
            // The renamed columns are mapped back: VersionSequenceId fills VersionSequence and
            // ReplacesVersionKey fills PreviousVersionKey.
            if (instance.VersionSequenceId.HasValue) retVal.VersionSequence = instance.VersionSequenceId.Value;
            if (instance.ReplacesVersionKey.HasValue) retVal.PreviousVersionKey = instance.ReplacesVersionKey.Value;
            retVal.IsHeadVersion = instance.IsHeadVersion;
            retVal.CreatedByKey = instance.CreatedByKey;
            if (instance.ObsoletedByKey.HasValue) retVal.ObsoletedByKey = instance.ObsoletedByKey.Value;
            // CreationTime is copied as is, while ObsoletionTime is set only when the row holds
            // one, so a live version leaves the Patient's ObsoletionTime unset.
            retVal.CreationTime = instance.CreationTime;
            if (instance.ObsoletionTime.HasValue) retVal.ObsoletionTime = instance.ObsoletionTime.Value;

            return retVal;
        }

        /// <summary>
        /// Map to person target
        /// </summary>
        DbPerson IModelMapper<Patient, DbPerson>.MapToTarget(Patient instance)
        {
            // Null maps to null.
            if (instance == null)
                return null;

            DbPerson retVal = new DbPerson();
            // As in the DbPatient mapping, the patient's VersionKey becomes ParentKey, so the
            // person row joins to the same entity version.
            if (instance.VersionKey.HasValue) retVal.ParentKey = instance.VersionKey.Value;
            if (instance.DateOfBirth.HasValue) retVal.DateOfBirth = instance.DateOfBirth.Value;
            if (instance.DateOfBirthPrecision.HasValue)
            {
                // Precision is stored as a one-letter code: Second "S", Minute "M", Hour "H", Day
                // "D", Month "m", Year "Y", Full "F". Month uses lowercase "m" because uppercase
                // "M" is Minute. A DatePrecision outside these seven sets no code and leaves the
                // column as DbPerson initializes it.
                if (instance.DateOfBirthPrecision.Value == Core.Model.DataTypes.DatePrecision.Second)
                    retVal.DateOfBirthPrecision = "S";
                else if (instance.DateOfBirthPrecision.Value == Core.Model.DataTypes.DatePrecision.Minute)
                    retVal.DateOfBirthPrecision = "M";
                else if (instance.DateOfBirthPrecision.Value == Core.Model.DataTypes.DatePrecision.Hour)
                    retVal.DateOfBirthPrecision = "H";
                else if (instance.DateOfBirthPrecision.Value == Core.Model.DataTypes.DatePrecision.Day)
                    retVal.DateOfBirthPrecision = "D";
                else if (instance.DateOfBirthPrecision.Value == Core.Model.DataTypes.DatePrecision.Month)
                    retVal.DateOfBirthPrecision = "m";
                else if (instance.DateOfBirthPrecision.Value == Core.Model.DataTypes.DatePrecision.Year)
                    retVal.DateOfBirthPrecision = "Y";
                else if (instance.DateOfBirthPrecision.Value == Core.Model.DataTypes.DatePrecision.Full)
                    retVal.DateOfBirthPrecision = "F";
            }
            // The deceased date uses the same one-letter codes as the birth date; the two blocks
            // must change together or stored codes will no longer read back correctly.
            if (instance.DeceasedDate.HasValue) retVal.DeceasedDate = instance.DeceasedDate.Value;
            if (instance.DeceasedDatePrecision.HasValue)
            {
                if (instance.DeceasedDatePrecision.Value == Core.Model.DataTypes.DatePrecision.Second)
                    retVal.DeceasedDatePrecision = "S";
                else if (instance.DeceasedDatePrecision.Value == Core.Model.DataTypes.DatePrecision.Minute)
                    retVal.DeceasedDatePrecision = "M";
                else if (instance.DeceasedDatePrecision.Value == Core.Model.DataTypes.DatePrecision.Hour)
                    retVal.DeceasedDatePrecision = "H";
                else if (instance.DeceasedDatePrecision.Value == Core.Model.DataTypes.DatePrecision.Day)
                    retVal.DeceasedDatePrecision = "D";
                else if (instance.DeceasedDatePrecision.Value == Core.Model.DataTypes.DatePrecision.Month)
                    retVal.DeceasedDatePrecision = "m";
                else if (instance.DeceasedDatePrecision.Value == Core.Model.DataTypes.DatePrecision.Year)
                    retVal.DeceasedDatePrecision = "Y";
                else if (instance.DeceasedDatePrecision.Value == Core.Model.DataTypes.DatePrecision.Full)
                    retVal.DeceasedDatePrecision = "F";
            }
            // OccupationKey and GenderConceptKey are assigned as nullables rather than through
            // .Value. Inside the HasValue guard this gives the same value.
            if (instance.OccupationKey.HasValue) retVal.OccupationKey = instance.OccupationKey;
            if (instance.VipStatusKey.HasValue) retVal.VipStatusKey = instance.VipStatusKey.Value;
            if (instance.NationalityKey.HasValue) retVal.NationalityKey = instance.NationalityKey.Value;
            if (instance.GenderConceptKey.HasValue) retVal.GenderConceptKey = instance.GenderConceptKey;
            if (instance.MaritalStatusKey.HasValue) retVal.MaritalStatusKey = instance.MaritalStatusKey.Value;
            return retVal;
        }

        /// <summary>
        /// Map to source object
        /// </summary>
        Patient IModelMapper<Patient, DbPerson>.MapToSource(DbPerson instance)
        {
            // Null maps to null.
            if (instance == null)
                return null;

            var retVal = new Patient();
            // ParentKey is copied back into VersionKey with no guard, as in the DbPatient reverse
            // mapping.
            retVal.VersionKey = instance.ParentKey;
            if (instance.DateOfBirth.HasValue) retVal.DateOfBirth = instance.DateOfBirth.Value;
            // The literal is the receiver, so a null DateOfBirthPrecision column makes every
            // Equals return false and leaves the precision unset. string.Equals is ordinal and
            // case-sensitive, which keeps "m" (Month) apart from "M" (Minute). For example, a
            // Patient with Year precision is written as "Y" and read back as Year.
            if ("S".Equals(instance.DateOfBirthPrecision))
                retVal.DateOfBirthPrecision = Core.Model.DataTypes.DatePrecision.Second;
            else if ("M".Equals(instance.DateOfBirthPrecision))
                retVal.DateOfBirthPrecision = Core.Model.DataTypes.DatePrecision.Minute;
            else if ("H".Equals(instance.DateOfBirthPrecision))
                retVal.DateOfBirthPrecision = Core.Model.DataTypes.DatePrecision.Hour;
            else if ("D".Equals(instance.DateOfBirthPrecision))
                retVal.DateOfBirthPrecision = Core.Model.DataTypes.DatePrecision.Day;
            else if ("m".Equals(instance.DateOfBirthPrecision))
                retVal.DateOfBirthPrecision = Core.Model.DataTypes.DatePrecision.Month;
            else if ("Y".Equals(instance.DateOfBirthPrecision))
                retVal.DateOfBirthPrecision = Core.Model.DataTypes.DatePrecision.Year;
            else if ("F".Equals(instance.DateOfBirthPrecision))
                retVal.DateOfBirthPrecision = Core.Model.DataTypes.DatePrecision.Full;
            // Deceased precision is decoded by the same table. Any code outside the seven letters,
            // including lowercase versions of the capitals, is silently ignored.
            if (instance.DeceasedDate.HasValue) retVal.DeceasedDate = instance.DeceasedDate.Value;
            if ("S".Equals(instance.DeceasedDatePrecision))
                retVal.DeceasedDatePrecision = Core.Model.DataTypes.DatePrecision.Second;
            else if ("M".Equals(instance.DeceasedDatePrecision))
                retVal.DeceasedDatePrecision = Core.Model.DataTypes.DatePrecision.Minute;
            else if ("H".Equals(instance.DeceasedDatePrecision))
                retVal.DeceasedDatePrecision = Core.Model.DataTypes.DatePrecision.Hour;
            else if ("D".Equals(instance.DeceasedDatePrecision))
                retVal.DeceasedDatePrecision = Core.Model.DataTypes.DatePrecision.Day;
            else if ("m".Equals(instance.DeceasedDatePrecision))
                retVal.DeceasedDatePrecision = Core.Model.DataTypes.DatePrecision.Month;
            else if ("Y".Equals(instance.DeceasedDatePrecision))
                retVal.DeceasedDatePrecision = Core.Model.DataTypes.DatePrecision.Year;
            else if ("F".Equals(instance.DeceasedDatePrecision))
                retVal.DeceasedDatePrecision = Core.Model.DataTypes.DatePrecision.Full;
            // The remaining keys come back only when the column holds a value, mirroring the
            // forward mapping.
            if (instance.OccupationKey.HasValue) retVal.OccupationKey = instance.OccupationKey;
            if (instance.VipStatusKey.HasValue) retVal.VipStatusKey = instance.VipStatusKey.Value;
            if (instance.NationalityKey.HasValue) retVal.NationalityKey = instance.NationalityKey.Value;
            if (instance.GenderConceptKey.HasValue) retVal.GenderConceptKey = instance.GenderConceptKey;
            if (instance.MaritalStatusKey.HasValue) retVal.MaritalStatusKey = instance.MaritalStatusKey.Value;
            return retVal;
        }
    }
}
