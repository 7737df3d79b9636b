/*
 * Converts a Provider domain object to and from three persistence rows: DbProvider for provider
 * columns, DbEntityVersion for versioned entity columns and DbPerson for person columns. Every
 * mapping copies fields one at a time into a freshly constructed object. Nullable source values
 * are copied only when they hold a value, so unset fields keep the target's own defaults. The
 * untyped object overloads cast their argument and hand it to the DbProvider pair. The
 * DbEntityVersion and DbPerson mappings are explicit interface implementations, so they can only
 * be called through a reference typed as those IModelMapper interfaces. The Provider VersionKey
 * links the three rows: it becomes ParentKey in DbProvider and DbPerson, and VersionKey in
 * DbEntityVersion.
 */
using System;
using TormeRo.Core.Model.Roles;
using TormeRo.Persistence.Data.Model.Roles;
using TormeRo.Core.Model;
using TormeRo.Core.Model.Entities;
using TormeRo.Persistence.Data.Model.Entities;
using TormeRo.Core.Model.Map;
using TormeRo.Core.Model.Map.Builder;

namespace TormeRo.Persistence.Data.ModelMap
{
    /// <summary>
    /// Provider to DbProvider map
    /// </summary>
    public sealed class ProviderToDbProviderModelMapper : IModelMapper, IModelMapper<Provider, DbProvider>, IModelMapper<Provider, DbEntityVersion>, IModelMapper<Provider, DbPerson>
    {

        // Model mapper
        private ModelMapper m_mapper;

        /// <summary>
        /// Create a provider to db provier model mapper
        /// </summary>
        public ProviderToDbProviderModelMapper(ModelMapper mapper)
        {
            this.m_mapper = mapper;
        }

        /// <summary>
        /// Retrieves the source type
        /// </summary>
        public Type SourceType
        {
            get
            {
                // The reported types describe only the Provider/DbProvider pairing. The
                // DbEntityVersion and DbPerson mappings this class also implements are not
                // reflected in SourceType or TargetType.
                return typeof(Provider);
            }
        }

        /// <summary>
        /// Retrieves the type to provide
        /// </summary>
        public Type TargetType
        {
            get
            {
                return typeof(DbProvider);
            }
        }

        /// <summary>
        /// From foreign
        /// </summary>
        public object MapToSource(object o)
        {
            // The untyped overload throws on null, while the typed overload it delegates to
            // returns null. Callers going through the object interface therefore never get a null
            // result back.
            if (o == null)
                throw new ArgumentNullException(nameof(o));
            DbProvider instance = null;
            try
            {
                // A wrong runtime type makes this direct cast throw InvalidCastException. The
                // catch below wraps it in an ArgumentException and keeps the original as the inner
                // exception. The parameter name reported is "instance", not "o".
                instance = (DbProvider)o;
            }
            catch (Exception e)
            {
                throw new ArgumentException(String.Format("Expected instance of {0}", typeof(DbProvider)), "instance", e);
            }
            // Because instance is statically typed as DbProvider, overload resolution binds this
            // call to MapToSource(DbProvider) rather than back to this method, so there is no
            // recursion.
            return this.MapToSource(instance);
        }

        /// <summary>
        /// To foreign
        /// </summary>
        public object MapToTarget(object o)
        {
            if (o == null)
                throw new ArgumentNullException(nameof(o));
            Provider instance = null;
            try
            {
                instance = (Provider)o;
            }
            catch (Exception e)
            {
                throw new ArgumentException(string.Format("Expected instance of {0}", typeof(Provider)), "instance", e);
            }
            // Here instance is typed as Provider, so this call binds to the typed
            // MapToTarget(Provider) overload, which returns DbProvider.
            return this.MapToTarget(instance);
        }

        /// <summary>
        /// To foreign
        /// </summary>
        public DbProvider MapToTarget(Provider instance)
        {
            // Null input yields null output in every typed mapping in this class, in both
            // directions.
            if (instance == null)
                return null;
            DbProvider retVal = new DbProvider();
            // ParentKey is set only when VersionKey has a value. For example, a Provider with a
            // VersionKey but no SpecialtyKey produces a DbProvider whose SpecialtyKey keeps its
            // default.
            if (instance.VersionKey.HasValue)
                retVal.ParentKey = instance.VersionKey.Value;
            if (instance.SpecialtyKey.HasValue)
                retVal.SpecialtyKey = instance.SpecialtyKey.Value;
            return retVal;
        }

        /// <summary>
        /// From foreign
        /// </summary>
        public Provider MapToSource(DbProvider instance)
        {
            if (instance == null)
                return null;
            Provider retVal = new Provider();
            // Only VersionKey and SpecialtyKey are filled in this direction. They are assigned
            // without HasValue checks, and every other Provider member stays at whatever new
            // Provider() gives it.
            retVal.VersionKey = instance.ParentKey;
            retVal.SpecialtyKey = instance.SpecialtyKey;
            return retVal;
        }

        /// <summary>
        /// To foreign
        /// </summary>
        DbEntityVersion IModelMapper<Provider, DbEntityVersion>.MapToTarget(Provider instance)
        {
            if (instance == null)
                return null;
            // Field names differ between the two models. VersionSequence goes to VersionSequenceId
            // and PreviousVersionKey goes to ReplacesVersionKey. Key and VersionKey are copied
            // under the same names.
            DbEntityVersion retVal = new DbEntityVersion();
            if (instance.Key.HasValue)
                retVal.Key = instance.Key.Value;
            if (instance.TemplateKey.HasValue)
                retVal.TemplateKey = instance.TemplateKey.Value;
            if (instance.ClassConceptKey.HasValue)
                retVal.ClassConceptKey = instance.ClassConceptKey.Value;
            if (instance.DeterminerConceptKey.HasValue)
                retVal.DeterminerConceptKey = instance.DeterminerConceptKey.Value;
            if (instance.StatusConceptKey.HasValue)
                retVal.StatusConceptKey = instance.StatusConceptKey.Value;
            if (instance.TypeConceptKey.HasValue)
                retVal.TypeConceptKey = instance.TypeConceptKey.Value;
            if (instance.VersionKey.HasValue)
                retVal.VersionKey = instance.VersionKey.Value;
            if (instance.CreationActKey.HasValue)
                retVal.CreationActKey = instance.CreationActKey.Value;
            if (instance.GeoTagKey.HasValue)
                retVal.GeoTagKey = instance.GeoTagKey.Value;
            if (instance.VersionSequence.HasValue)
                retVal.VersionSequenceId = instance.VersionSequence.Value;
            if (instance.PreviousVersionKey.HasValue)
                retVal.ReplacesVersionKey = instance.PreviousVersionKey.Value;
            // IsHeadVersion and CreationTime are copied unconditionally. Every other field is
            // guarded by HasValue on the Provider side.
            retVal.IsHeadVersion = instance.IsHeadVersion;
            if (instance.CreatedByKey.HasValue)
                retVal.CreatedByKey = instance.CreatedByKey.Value;
            if (instance.ObsoletedByKey.HasValue)
                retVal.ObsoletedByKey = instance.ObsoletedByKey.Value;
            retVal.CreationTime = instance.CreationTime;
            if (instance.ObsoletionTime.HasValue)
                retVal.ObsoletionTime = instance.ObsoletionTime.Value;
            return retVal;
        }

        /// <summary>
        /// From foreign
        /// </summary>
        Provider IModelMapper<Provider, DbEntityVersion>.MapToSource(DbEntityVersion instance)
        {
            if (instance == null)
                return null;
            // Key, ClassConceptKey, DeterminerConceptKey, StatusConceptKey, VersionKey,
            // CreatedByKey, IsHeadVersion and CreationTime are assigned directly. The remaining
            // fields are nullable on the row and are copied only when set.
            Provider retVal = new Provider();
            retVal.Key = instance.Key;
            if (instance.TemplateKey.HasValue)
                retVal.TemplateKey = instance.TemplateKey.Value;
            retVal.ClassConceptKey = instance.ClassConceptKey;
            retVal.DeterminerConceptKey = instance.DeterminerConceptKey;
            retVal.StatusConceptKey = instance.StatusConceptKey;
            if (instance.TypeConceptKey.HasValue)
                retVal.TypeConceptKey = instance.TypeConceptKey.Value;
            retVal.VersionKey = instance.VersionKey;
            if (instance.CreationActKey.HasValue)
                retVal.CreationActKey = instance.CreationActKey.Value;
            if (instance.GeoTagKey.HasValue)
                retVal.GeoTagKey = instance.GeoTagKey.Value;
            // VersionSequenceId and ReplacesVersionKey are renamed back to VersionSequence and
            // PreviousVersionKey, mirroring the forward mapping.
            if (instance.VersionSequenceId.HasValue)
                retVal.VersionSequence = instance.VersionSequenceId.Value;
            if (instance.ReplacesVersionKey.HasValue)
                retVal.PreviousVersionKey = instance.ReplacesVersionKey.Value;
            retVal.IsHeadVersion = instance.IsHeadVersion;
            retVal.CreatedByKey = instance.CreatedByKey;
            if (instance.ObsoletedByKey.HasValue)
                retVal.ObsoletedByKey = instance.ObsoletedByKey.Value;
            retVal.CreationTime = instance.CreationTime;
            if (instance.ObsoletionTime.HasValue)
                retVal.ObsoletionTime = instance.ObsoletionTime.Value;
            return retVal;
        }

        /// <summary>
        /// To foreign
        /// </summary>
        DbPerson IModelMapper<Provider, DbPerson>.MapToTarget(Provider instance)
        {
            if (instance == null)
                return null;
            // Only person-specific columns are filled here, linked to the version through
            // ParentKey. The entity-version fields go through the DbEntityVersion mapping instead.
            DbPerson retVal = new DbPerson();
            if (instance.VersionKey.HasValue)
                retVal.ParentKey = instance.VersionKey.Value;
            if (instance.DateOfBirth.HasValue)
                retVal.DateOfBirth = instance.DateOfBirth.Value;
            // Precision is stored as a one-letter code. Second, Minute, Hour, Day, Month, Year and
            // Full map to S, M, H, D, m, Y and F. Minute and Month differ only by case: Minute
            // becomes "M" and Month becomes "m". An enum value outside these seven cases matches
            // no branch and leaves DateOfBirthPrecision unset.
            if (instance.DateOfBirthPrecision.HasValue)
            {
                switch (instance.DateOfBirthPrecision.Value)
                {
                    case Core.Model.DataTypes.DatePrecision.Second:
                        retVal.DateOfBirthPrecision = "S";
                        break;
                    case Core.Model.DataTypes.DatePrecision.Minute:
                        retVal.DateOfBirthPrecision = "M";
                        break;
                    case Core.Model.DataTypes.DatePrecision.Hour:
                        retVal.DateOfBirthPrecision = "H";
                        break;
                    case Core.Model.DataTypes.DatePrecision.Day:
                        retVal.DateOfBirthPrecision = "D";
                        break;
                    case Core.Model.DataTypes.DatePrecision.Month:
                        retVal.DateOfBirthPrecision = "m";
                        break;
                    case Core.Model.DataTypes.DatePrecision.Year:
                        retVal.DateOfBirthPrecision = "Y";
                        break;
                    case Core.Model.DataTypes.DatePrecision.Full:
                        retVal.DateOfBirthPrecision = "F";
                        break;
                }
            }
            if (instance.DeceasedDate.HasValue)
                retVal.DeceasedDate = instance.DeceasedDate.Value;
            // Uses the same letter codes as the date-of-birth precision, including the upper-case
            // "M" for Minute and the lower-case "m" for Month.
            if (instance.DeceasedDatePrecision.HasValue)
            {
                switch (instance.DeceasedDatePrecision.Value)
                {
                    case Core.Model.DataTypes.DatePrecision.Second:
                        retVal.DeceasedDatePrecision = "S";
                        break;
                    case Core.Model.DataTypes.DatePrecision.Minute:
                        retVal.DeceasedDatePrecision = "M";
                        break;
                    case Core.Model.DataTypes.DatePrecision.Hour:
                        retVal.DeceasedDatePrecision = "H";
                        break;
                    case Core.Model.DataTypes.DatePrecision.Day:
                        retVal.DeceasedDatePrecision = "D";
                        break;
                    case Core.Model.DataTypes.DatePrecision.Month:
                        retVal.DeceasedDatePrecision = "m";
                        break;
                    case Core.Model.DataTypes.DatePrecision.Year:
                        retVal.DeceasedDatePrecision = "Y";
                        break;
                    case Core.Model.DataTypes.DatePrecision.Full:
                        retVal.DeceasedDatePrecision = "F";
                        break;
                }
            }
            // The concept keys for occupation, VIP status, nationality, gender and marital status
            // are each copied only when the Provider has them set.
            if (instance.OccupationKey.HasValue)
                retVal.OccupationKey = instance.OccupationKey.Value;
            if (instance.VipStatusKey.HasValue)
                retVal.VipStatusKey = instance.VipStatusKey.Value;
            if (instance.NationalityKey.HasValue)
                retVal.NationalityKey = instance.NationalityKey.Value;
            if (instance.GenderConceptKey.HasValue)
                retVal.GenderConceptKey = instance.GenderConceptKey.Value;
            if (instance.MaritalStatusKey.HasValue)
                retVal.MaritalStatusKey = instance.MaritalStatusKey.Value;
            return retVal;
        }

        /// <summary>
        /// From foreign
        /// </summary>
        Provider IModelMapper<Provider, DbPerson>.MapToSource(DbPerson instance)
        {
            if (instance == null)
                return null;
            Provider retVal = new Provider();
            // ParentKey becomes VersionKey again, so a Provider rebuilt from a DbPerson row
            // carries the version it was linked to.
            retVal.VersionKey = instance.ParentKey;
            if (instance.DateOfBirth.HasValue)
                retVal.DateOfBirth = instance.DateOfBirth.Value;
            // Each test calls Equals on the literal, so a null code simply fails every comparison
            // and leaves DateOfBirthPrecision unset instead of throwing. String.Equals is ordinal
            // and case-sensitive, so "m" yields Month and "M" yields Minute. Any code not in the
            // list also leaves the precision unset.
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
            if (instance.DeceasedDate.HasValue)
                retVal.DeceasedDate = instance.DeceasedDate.Value;
            // Decodes the deceased-date precision with the same case-sensitive letter table. A
            // null or unknown code likewise leaves DeceasedDatePrecision unset.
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
            // These keys are nullable on the row and are copied only when present. Fields the row
            // lacks, such as the entity-version columns, stay at Provider defaults.
            if (instance.OccupationKey.HasValue)
                retVal.OccupationKey = instance.OccupationKey.Value;
            if (instance.VipStatusKey.HasValue)
                retVal.VipStatusKey = instance.VipStatusKey.Value;
            if (instance.NationalityKey.HasValue)
                retVal.NationalityKey = instance.NationalityKey.Value;
            if (instance.GenderConceptKey.HasValue)
                retVal.GenderConceptKey = instance.GenderConceptKey.Value;
            if (instance.MaritalStatusKey.HasValue)
                retVal.MaritalStatusKey = instance.MaritalStatusKey.Value;
            return retVal;
        }
    }
}
