/*
 * Converts a person between the core domain model and two persistence records. A DbPerson row
 * holds the person-specific fields, and a DbEntityVersion row holds the versioning, concept and
 * audit keys. The untyped MapToSource and MapToTarget check and cast their argument, then hand off
 * to the typed DbPerson overloads; the DbEntityVersion pair is reachable only through its
 * interface. Each direction builds a fresh object and copies nullable values only when they are
 * present, so absent ones leave the target's defaults. Date precisions are stored as
 * single-character codes, translated one way by an else-if chain and back by string equality.
 */
using TormeRo.Core.Model;
using TormeRo.Core.Model.Map;
using TormeRo.Core.Model.Map.Builder;
using TormeRo.Persistence.Data.Model;
using TormeRo.Persistence.Data.Model.Entities;
using System;
using TormeRo.Core.Model.DataTypes;
using TormeRo.Persistence.Data.Model.DataType;
using TormeRo.Core.Model.Entities;

namespace TormeRo.Persistence.Data.ModelMap
{
    /// <summary>
    /// Implements the generic interface twice for the same source type, so the DbEntityVersion
    /// methods must be explicit implementations to avoid clashing with the DbPerson overloads that
    /// share their names and parameter type.
    /// </summary>
    public sealed class PersonToDbPersonModelMapper : IModelMapper,
        IModelMapper<TormeRo.Core.Model.Entities.Person, TormeRo.Persistence.Data.Model.Entities.DbPerson>,
IModelMapper<TormeRo.Core.Model.Entities.Person, TormeRo.Persistence.Data.Model.Entities.DbEntityVersion>

    {
        private ModelMapper m_mapper;
        public PersonToDbPersonModelMapper(ModelMapper mapper)
        {
            this.m_mapper = mapper;
        }

        /// <summary>
        /// Describes only the Person to DbPerson pairing; the DbEntityVersion mapping is not
        /// reflected by SourceType or TargetType.
        /// </summary>
        public System.Type SourceType
        {
            get
            {
                return typeof(TormeRo.Core.Model.Entities.Person);
            }
        }

        public System.Type TargetType
        {
            get
            {
                return typeof(TormeRo.Persistence.Data.Model.Entities.DbPerson);
            }
        }

        /// <summary>
        /// Unlike the typed overloads, which return null for null input, the untyped entry points
        /// reject null with ArgumentNullException.
        /// </summary>
        public object MapToSource(object o)
        {
            if (o == null)
            {
                throw new ArgumentNullException(nameof(o));
            }
            TormeRo.Persistence.Data.Model.Entities.DbPerson instance;
            try
            {
                // A wrong runtime type makes this cast throw InvalidCastException, which is
                // rethrown as ArgumentException naming the expected type and carrying the original
                // as its inner exception.
                instance = (TormeRo.Persistence.Data.Model.Entities.DbPerson)o;
            }
            catch (Exception ex)
            {
                throw new ArgumentException(string.Format("Expected instance of {0}", typeof(TormeRo.Persistence.Data.Model.Entities.DbPerson)), "instance", ex);
            }
            // The variable has static type DbPerson, so overload resolution picks the typed
            // MapToSource rather than calling this method again.
            return this.MapToSource(instance);
        }

        public object MapToTarget(object o)
        {
            if (o == null)
            {
                throw new ArgumentNullException(nameof(o));
            }
            TormeRo.Core.Model.Entities.Person instance;
            try
            {
                instance = (TormeRo.Core.Model.Entities.Person)o;
            }
            catch (Exception ex)
            {
                throw new ArgumentException(string.Format("Expected instance of {0}", typeof(TormeRo.Core.Model.Entities.Person)), "instance", ex);
            }
            // The variable has static type Person, so this resolves to the public DbPerson
            // overload; the DbEntityVersion overload is explicit and not visible on the class.
            return this.MapToTarget(instance);
        }

        public TormeRo.Persistence.Data.Model.Entities.DbPerson MapToTarget(TormeRo.Core.Model.Entities.Person instance)
        {
            if (instance == null)
                return null;

            var retVal = new DbPerson();
            // The person row is linked through ParentKey, filled from the domain VersionKey; with
            // no version key ParentKey keeps its default.
            if(instance.VersionKey.HasValue)
                retVal.ParentKey = instance.VersionKey.Value;

            if (instance.DateOfBirth.HasValue)
                retVal.DateOfBirth = instance.DateOfBirth.Value;

            // The unbraced if takes the whole else-if chain below as its body, so the chain runs
            // only when a precision is set. Codes are case-sensitive: Minute is "M" and Month is
            // "m". For example, DatePrecision.Month fails the Second, Minute, Hour and Day tests
            // and stores "m". A value matching none of the seven leaves the column unset.
            if (instance.DateOfBirthPrecision.HasValue)
            

                if (instance.DateOfBirthPrecision.Value == DatePrecision.Second)
                
                    retVal.DateOfBirthPrecision = "S";
                

                else if (instance.DateOfBirthPrecision.Value == DatePrecision.Minute)
                
                    retVal.DateOfBirthPrecision = "M";
                

                else if (instance.DateOfBirthPrecision.Value == DatePrecision.Hour)
                
                    retVal.DateOfBirthPrecision = "H";
                

                else if (instance.DateOfBirthPrecision.Value == DatePrecision.Day)
                
                    retVal.DateOfBirthPrecision = "D";
                

                else if (instance.DateOfBirthPrecision.Value == DatePrecision.Month)
                
                    retVal.DateOfBirthPrecision = "m";
                

                else if (instance.DateOfBirthPrecision.Value == DatePrecision.Year)
                
                    retVal.DateOfBirthPrecision = "Y";
                

                else if (instance.DateOfBirthPrecision.Value == DatePrecision.Full)
                
                    retVal.DateOfBirthPrecision = "F";
                


            if (instance.DeceasedDate.HasValue)
                retVal.DeceasedDate = instance.DeceasedDate.Value;

            // Same seven-code translation as the birth precision, applied to the deceased date.
            if (instance.DeceasedDatePrecision.HasValue)
            

                if (instance.DeceasedDatePrecision.Value == DatePrecision.Second)
                
                    retVal.DeceasedDatePrecision = "S";
                

                else if (instance.DeceasedDatePrecision.Value == DatePrecision.Minute)
                
                    retVal.DeceasedDatePrecision = "M";
                

                else if (instance.DeceasedDatePrecision.Value == DatePrecision.Hour)
                
                    retVal.DeceasedDatePrecision = "H";
                

                else if (instance.DeceasedDatePrecision.Value == DatePrecision.Day)
                
                    retVal.DeceasedDatePrecision = "D";
                

                else if (instance.DeceasedDatePrecision.Value == DatePrecision.Month)
                
                    retVal.DeceasedDatePrecision = "m";
                

                else if (instance.DeceasedDatePrecision.Value == DatePrecision.Year)
                
                    retVal.DeceasedDatePrecision = "Y";
                

                else if (instance.DeceasedDatePrecision.Value == DatePrecision.Full)
                
                    retVal.DeceasedDatePrecision = "F";
                


            // Each concept key is copied only when present; an absent key leaves the DbPerson
            // property at its default.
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
        /// Reverse of the DbPerson mapping, also returning null for null input.
        /// </summary>
        public TormeRo.Core.Model.Entities.Person MapToSource(TormeRo.Persistence.Data.Model.Entities.DbPerson instance)
        {
            if (instance == null)
                return null;

            var retVal = new TormeRo.Core.Model.Entities.Person();
            // Assigned without a HasValue check, so whatever ParentKey holds becomes the domain
            // VersionKey.
            retVal.VersionKey = instance.ParentKey;

            if (instance.DateOfBirth.HasValue)
                retVal.DateOfBirth = instance.DateOfBirth.Value;

            // Calling Equals on the literal means a null code does not throw: it simply matches
            // nothing and the precision stays unset. The comparison is ordinal and case-sensitive,
            // so "m" yields Month, "M" yields Minute, and an unknown code such as "d" leaves the
            // precision unset.
            if ("S".Equals(instance.DateOfBirthPrecision))
                retVal.DateOfBirthPrecision = DatePrecision.Second;
            else if ("M".Equals(instance.DateOfBirthPrecision))
                retVal.DateOfBirthPrecision = DatePrecision.Minute;
            else if ("H".Equals(instance.DateOfBirthPrecision))
                retVal.DateOfBirthPrecision = DatePrecision.Hour;
            else if ("D".Equals(instance.DateOfBirthPrecision))
                retVal.DateOfBirthPrecision = DatePrecision.Day;
            else if ("m".Equals(instance.DateOfBirthPrecision))
                retVal.DateOfBirthPrecision = DatePrecision.Month;
            else if ("Y".Equals(instance.DateOfBirthPrecision))
                retVal.DateOfBirthPrecision = DatePrecision.Year;
            else if ("F".Equals(instance.DateOfBirthPrecision))
                retVal.DateOfBirthPrecision = DatePrecision.Full;

            if (instance.DeceasedDate.HasValue)
                retVal.DeceasedDate = instance.DeceasedDate.Value;

            // Decodes the deceased-date precision with the same code table as the birth precision.
            if ("S".Equals(instance.DeceasedDatePrecision))
                retVal.DeceasedDatePrecision = DatePrecision.Second;
            else if ("M".Equals(instance.DeceasedDatePrecision))
                retVal.DeceasedDatePrecision = DatePrecision.Minute;
            else if ("H".Equals(instance.DeceasedDatePrecision))
                retVal.DeceasedDatePrecision = DatePrecision.Hour;
            else if ("D".Equals(instance.DeceasedDatePrecision))
                retVal.DeceasedDatePrecision = DatePrecision.Day;
            else if ("m".Equals(instance.DeceasedDatePrecision))
                retVal.DeceasedDatePrecision = DatePrecision.Month;
            else if ("Y".Equals(instance.DeceasedDatePrecision))
                retVal.DeceasedDatePrecision = DatePrecision.Year;
            else if ("F".Equals(instance.DeceasedDatePrecision))
                retVal.DeceasedDatePrecision = DatePrecision.Full;

            // Optional keys are copied across only when the row holds a value.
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
        /// Explicit implementation, reachable only through IModelMapper&lt;Person,
        /// DbEntityVersion&gt;. It fills the version row from the person's identity, concept and
        /// audit fields, copying each nullable only when it is set.
        /// </summary>
        DbEntityVersion IModelMapper<TormeRo.Core.Model.Entities.Person, DbEntityVersion>.MapToTarget(TormeRo.Core.Model.Entities.Person instance)
        {
            if (instance == null)
                return null;

            var retVal = new DbEntityVersion();
            if(instance.Key.HasValue)
            retVal.Key= instance.Key.Value;
            if (instance.TemplateKey.HasValue)
                retVal.TemplateKey = instance.TemplateKey.Value;
            if (instance.ClassConceptKey.HasValue)
                retVal.ClassConceptKey =instance.ClassConceptKey.Value;
            if (instance.DeterminerConceptKey.HasValue)
                retVal.DeterminerConceptKey =instance.DeterminerConceptKey.Value;
            if (instance.StatusConceptKey.HasValue)
                retVal.StatusConceptKey =instance.StatusConceptKey.Value;
            if (instance.TypeConceptKey.HasValue)
            {
                retVal.TypeConceptKey= instance.TypeConceptKey.Value;
            }
            if(instance.VersionKey.HasValue)
            retVal.VersionKey= instance.VersionKey.Value;
            if (instance.CreationActKey.HasValue)
                retVal.CreationActKey = instance.CreationActKey.Value;
            if (instance.GeoTagKey.HasValue)
                retVal.GeoTagKey = instance.GeoTagKey.Value;
            // Field names differ between the models: VersionSequence becomes VersionSequenceId and
            // PreviousVersionKey becomes ReplacesVersionKey.
            if(instance.VersionSequence.HasValue)
            retVal.VersionSequenceId= instance.VersionSequence.Value;
            if(instance.PreviousVersionKey.HasValue)
            retVal.ReplacesVersionKey = instance.PreviousVersionKey.Value;
            // IsHeadVersion is copied unconditionally, unlike the guarded optional values around
            // it.
            retVal.IsHeadVersion = instance.IsHeadVersion;
            if (instance.CreatedByKey.HasValue)
                retVal.CreatedByKey =instance.CreatedByKey.Value;
            if (instance.ObsoletedByKey.HasValue)
            retVal.ObsoletedByKey = instance.ObsoletedByKey.Value;
            // CreationTime is always copied, while ObsoletionTime is copied only when set.
            retVal.CreationTime =instance.CreationTime;
            if(instance.ObsoletionTime.HasValue)
            retVal.ObsoletionTime =instance.ObsoletionTime.Value;


            return retVal;
        }

        /// <summary>
        /// Explicit counterpart that rebuilds a Person from a version row. The DbPerson fields such
        /// as birth and deceased dates are not set here, so the result carries only versioning,
        /// concept and audit data.
        /// </summary>
        TormeRo.Core.Model.Entities.Person IModelMapper<TormeRo.Core.Model.Entities.Person, DbEntityVersion>.MapToSource(DbEntityVersion instance)
        {
            if (instance == null)
                return null;

            var retVal = new TormeRo.Core.Model.Entities.Person();
            // Key, the class, determiner and status concept keys, VersionKey and CreatedByKey are
            // assigned directly without HasValue checks, while the remaining optional values are
            // guarded.
            retVal.Key = instance.Key;
            if (instance.TemplateKey.HasValue)
                retVal.TemplateKey = instance.TemplateKey.Value;
            retVal.ClassConceptKey =instance.ClassConceptKey;
            retVal.DeterminerConceptKey =instance.DeterminerConceptKey;
            retVal.StatusConceptKey =instance.StatusConceptKey;
            if (instance.TypeConceptKey.HasValue)
            {
                retVal.TypeConceptKey= instance.TypeConceptKey.Value;
            }
            retVal.VersionKey= instance.VersionKey;
            if (instance.CreationActKey.HasValue)
                retVal.CreationActKey = instance.CreationActKey.Value;
            if (instance.GeoTagKey.HasValue)
                retVal.GeoTagKey = instance.GeoTagKey.Value;
            // Reverses the renames: VersionSequenceId back to VersionSequence and
            // ReplacesVersionKey back to PreviousVersionKey.
            if(instance.VersionSequenceId.HasValue)
            retVal.VersionSequence= instance.VersionSequenceId.Value;
            if(instance.ReplacesVersionKey.HasValue)
            retVal.PreviousVersionKey = instance.ReplacesVersionKey.Value;
            retVal.IsHeadVersion = instance.IsHeadVersion;
            retVal.CreatedByKey =instance.CreatedByKey;
            if (instance.ObsoletedByKey.HasValue)
            retVal.ObsoletedByKey = instance.ObsoletedByKey.Value;
            retVal.CreationTime =instance.CreationTime;
            if(instance.ObsoletionTime.HasValue)
            retVal.ObsoletionTime =instance.ObsoletionTime.Value;


            return retVal;
            
        }
    }
}
