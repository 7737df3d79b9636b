/*
 * Converts a UserEntity domain object to and from three persistence records: a DbUserEntity row, a
 * DbEntityVersion row and a DbPerson row, with one MapToTarget/MapToSource pair per IModelMapper
 * interface. The untyped object overloads cast their argument and pass it to the public
 * DbUserEntity-typed pair. The DbEntityVersion and DbPerson pairs are explicit interface
 * implementations, so they are reachable only through those interface types. Each pair copies just
 * the fields of its own record, so a UserEntity rebuilt by one MapToSource carries only that
 * subset. Nullable model values are copied only when set, and null input yields null.
 */
using TormeRo.Core.Model.Entities;
using TormeRo.Core.Model.Map.Builder;
using TormeRo.Persistence.Data.Model.Entities;
using System;
using System.Linq;

namespace TormeRo.Persistence.Data.ModelMap
{
    /// <summary>
    /// Represents a <see cref="UserEntity"/> to a <see cref="DbUserEntity"/> model map.
    /// </summary> 
    public sealed class UserEntityToDbUserEntityModelMapper : IModelMapper<UserEntity, DbUserEntity>, IModelMapper<UserEntity, DbEntityVersion>, IModelMapper<UserEntity, DbPerson>
    {
        /// <summary>
        /// Stores a reference to the inner model mapper object
        /// </summary>
        private TormeRo.Core.Model.Map.ModelMapper m_mapper;

        /// <summary>
        /// Takes the model mapper and holds it in m_mapper for the lifetime of this instance.
        /// </summary>
        public UserEntityToDbUserEntityModelMapper(TormeRo.Core.Model.Map.ModelMapper mapper)
        {
            this.m_mapper = mapper;
        }

        /// <summary>
        /// Gets the model type
        /// </summary>
        public Type SourceType { get { return typeof(UserEntity); } }

        /// <summary>
        /// Gets the db type
        /// </summary>
        public Type TargetType { get { return typeof(DbUserEntity); } }

        /// <summary>
        /// Applies a model map from target to source
        /// </summary>
        public object MapToSource(object o)
        {
            // Null is rejected here with ArgumentNullException, whereas the typed overloads below
            // return null for null input.
            if (o == null)
                throw new ArgumentNullException(nameof(o));
            DbUserEntity instance;
            // A direct cast throws InvalidCastException for any object that is not a DbUserEntity.
            // It is rewrapped so callers get an ArgumentException with the original exception as
            // its inner exception.
            try
            {
                instance = (DbUserEntity)o;
            }
            catch (Exception e)
            {
                throw new ArgumentException($"Expected instance of {typeof(DbUserEntity)}", "instance", e);
            }
            // Because instance is statically typed DbUserEntity, overload resolution picks the
            // public MapToSource(DbUserEntity) below; the explicit interface versions are never
            // chosen through this call.
            return this.MapToSource(instance);
        }

        /// <summary>
        /// Applies a db model map to a model instance
        /// </summary>
        public object MapToTarget(object o)
        {
            // Same contract as the object MapToSource. Null throws, a non-UserEntity throws
            // ArgumentException, and a successful result is always a DbUserEntity, never a
            // DbEntityVersion or DbPerson.
            if (o == null)
                throw new ArgumentNullException(nameof(o));
            UserEntity instance;
            try
            {
                instance = (UserEntity)o;
            }
            catch (Exception e)
            {
                throw new ArgumentException($"Expected instance of {typeof(UserEntity)}", "instance", e);
            }
            return this.MapToTarget(instance);
        }

        /// <summary>
        /// Model to db map
        /// </summary>
        public TormeRo.Persistence.Data.Model.Entities.DbUserEntity MapToTarget(UserEntity instance)
        {
            if (instance == null) return null;

            DbUserEntity retVal = new DbUserEntity();
            // The model's VersionKey becomes the row's ParentKey. If it is unset, ParentKey keeps
            // the default of a new DbUserEntity.
            if (instance.VersionKey.HasValue)
                retVal.ParentKey = instance.VersionKey.Value;
            // SecurityUserKey is copied only when present, so an unset key stays at the
            // DbUserEntity default.
            if (instance.SecurityUserKey.HasValue)
                retVal.SecurityUserKey = instance.SecurityUserKey.Value;
            return retVal;
        }

        /// <summary>
        /// Db to model map
        /// </summary>
        public TormeRo.Core.Model.Entities.UserEntity MapToSource(DbUserEntity instance)
        {
            // Null input returns null rather than throwing.
            if (instance == null) return null;

            UserEntity retVal = new UserEntity();
            // ParentKey is assigned straight back to VersionKey without a presence check. Only
            // VersionKey and SecurityUserKey are filled; every other UserEntity property keeps its
            // constructor default.
            retVal.VersionKey = instance.ParentKey;
            if (instance.SecurityUserKey.HasValue)
                retVal.SecurityUserKey = instance.SecurityUserKey.Value;
            return retVal;
        }

        /// <summary>
        /// Model to db map
        /// </summary>
        TormeRo.Persistence.Data.Model.Entities.DbEntityVersion IModelMapper<UserEntity, DbEntityVersion>.MapToTarget(UserEntity instance)
        {
            // Null input gives null rather than an exception, matching the other typed mappers.
            if (instance == null) return null;

            DbEntityVersion retVal = new DbEntityVersion();
            // Each nullable model value is copied only when set. For example, a UserEntity with
            // Key set and TemplateKey null produces a row with that Key and with TemplateKey left
            // at its default.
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
            // The model and row use different names for two version fields: VersionSequence maps
            // to VersionSequenceId and PreviousVersionKey maps to ReplacesVersionKey. The reverse
            // map swaps them back.
            if (instance.VersionSequence.HasValue)
                retVal.VersionSequenceId = instance.VersionSequence.Value;
            if (instance.PreviousVersionKey.HasValue)
                retVal.ReplacesVersionKey = instance.PreviousVersionKey.Value;
            // IsHeadVersion and CreationTime are copied unconditionally; neither has a presence
            // check on the model side.
            retVal.IsHeadVersion = instance.IsHeadVersion;
            if (instance.CreatedByKey.HasValue)
                retVal.CreatedByKey = instance.CreatedByKey.Value;
            if (instance.ObsoletedByKey.HasValue)
                retVal.ObsoletedByKey = instance.ObsoletedByKey.Value;
            retVal.CreationTime = instance.CreationTime;
            // ObsoletionTime is written only when the model has one, so a live version leaves the
            // row's obsoletion time at its default.
            if (instance.ObsoletionTime.HasValue)
                retVal.ObsoletionTime = instance.ObsoletionTime.Value;
            return retVal;
        }

        /// <summary>
        /// Db to model map
        /// </summary>
        TormeRo.Core.Model.Entities.UserEntity IModelMapper<UserEntity, DbEntityVersion>.MapToSource(DbEntityVersion instance)
        {
            if (instance == null) return null;

            UserEntity retVal = new UserEntity();
            // Key, the class, determiner and status concept keys, VersionKey, CreatedByKey and
            // CreationTime are assigned directly from the row without a HasValue check. The
            // remaining row values are copied only when present.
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
            // PreviousVersionKey, mirroring the forward map.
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
        /// Model to db map
        /// </summary>
        TormeRo.Persistence.Data.Model.Entities.DbPerson IModelMapper<UserEntity, DbPerson>.MapToTarget(UserEntity instance)
        {
            // Null input yields null, as in the other typed mappers.
            if (instance == null) return null;

            DbPerson retVal = new DbPerson();
            // As with DbUserEntity, the model's VersionKey is stored as the person row's
            // ParentKey.
            if (instance.VersionKey.HasValue)
                retVal.ParentKey = instance.VersionKey.Value;
            if (instance.DateOfBirth.HasValue)
                retVal.DateOfBirth = instance.DateOfBirth.Value;
            // Precision is encoded as a single case-sensitive letter: Second S, Minute M, Hour H,
            // Day D, Month lowercase m, Year Y, Full F. Minute and Month differ only by case, so a
            // Month precision is written as "m" and read back as Month, whereas "M" reads back as
            // Minute. A precision value outside these seven leaves the column unset.
            if (instance.DateOfBirthPrecision.HasValue)
            {

                if (instance.DateOfBirthPrecision.Value == TormeRo.Core.Model.DataTypes.DatePrecision.Second)
                    retVal.DateOfBirthPrecision = "S";
                else if (instance.DateOfBirthPrecision.Value == TormeRo.Core.Model.DataTypes.DatePrecision.Minute)
                    retVal.DateOfBirthPrecision = "M";
                else if (instance.DateOfBirthPrecision.Value == TormeRo.Core.Model.DataTypes.DatePrecision.Hour)
                    retVal.DateOfBirthPrecision = "H";
                else if (instance.DateOfBirthPrecision.Value == TormeRo.Core.Model.DataTypes.DatePrecision.Day)
                    retVal.DateOfBirthPrecision = "D";
                else if (instance.DateOfBirthPrecision.Value == TormeRo.Core.Model.DataTypes.DatePrecision.Month)
                    retVal.DateOfBirthPrecision = "m";
                else if (instance.DateOfBirthPrecision.Value == TormeRo.Core.Model.DataTypes.DatePrecision.Year)
                    retVal.DateOfBirthPrecision = "Y";
                else if (instance.DateOfBirthPrecision.Value == TormeRo.Core.Model.DataTypes.DatePrecision.Full)
                    retVal.DateOfBirthPrecision = "F";
            }
            if (instance.DeceasedDate.HasValue)
                retVal.DeceasedDate = instance.DeceasedDate.Value;
            // The deceased-date precision uses the same seven-letter encoding as the date of
            // birth. Keep both chains, and both decoding chains in MapToSource, in step when
            // adding a precision.
            if (instance.DeceasedDatePrecision.HasValue)
            {

                if (instance.DeceasedDatePrecision.Value == TormeRo.Core.Model.DataTypes.DatePrecision.Second)
                    retVal.DeceasedDatePrecision = "S";
                else if (instance.DeceasedDatePrecision.Value == TormeRo.Core.Model.DataTypes.DatePrecision.Minute)
                    retVal.DeceasedDatePrecision = "M";
                else if (instance.DeceasedDatePrecision.Value == TormeRo.Core.Model.DataTypes.DatePrecision.Hour)
                    retVal.DeceasedDatePrecision = "H";
                else if (instance.DeceasedDatePrecision.Value == TormeRo.Core.Model.DataTypes.DatePrecision.Day)
                    retVal.DeceasedDatePrecision = "D";
                else if (instance.DeceasedDatePrecision.Value == TormeRo.Core.Model.DataTypes.DatePrecision.Month)
                    retVal.DeceasedDatePrecision = "m";
                else if (instance.DeceasedDatePrecision.Value == TormeRo.Core.Model.DataTypes.DatePrecision.Year)
                    retVal.DeceasedDatePrecision = "Y";
                else if (instance.DeceasedDatePrecision.Value == TormeRo.Core.Model.DataTypes.DatePrecision.Full)
                    retVal.DeceasedDatePrecision = "F";
            }
            // The remaining person keys are copied only when the model has them; otherwise they
            // keep the DbPerson defaults.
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
        /// Db to model map
        /// </summary>
        TormeRo.Core.Model.Entities.UserEntity IModelMapper<UserEntity, DbPerson>.MapToSource(DbPerson instance)
        {
            // Builds a UserEntity holding only VersionKey and the person fields; the version-row
            // and user-row fields stay unset.
            if (instance == null) return null;

            UserEntity retVal = new UserEntity();
            // ParentKey returns to VersionKey, the inverse of the forward DbPerson map.
            retVal.VersionKey = instance.ParentKey;
            if (instance.DateOfBirth.HasValue)
                retVal.DateOfBirth = instance.DateOfBirth.Value;
            // Calling Equals on the literal means a null column matches nothing instead of
            // throwing. A null, wrong-case or unknown code leaves DateOfBirthPrecision unset; for
            // example "D" yields Day, while "d" yields nothing.
            if ("S".Equals(instance.DateOfBirthPrecision))
                retVal.DateOfBirthPrecision = TormeRo.Core.Model.DataTypes.DatePrecision.Second;
            else if ("M".Equals(instance.DateOfBirthPrecision))
                retVal.DateOfBirthPrecision = TormeRo.Core.Model.DataTypes.DatePrecision.Minute;
            else if ("H".Equals(instance.DateOfBirthPrecision))
                retVal.DateOfBirthPrecision = TormeRo.Core.Model.DataTypes.DatePrecision.Hour;
            else if ("D".Equals(instance.DateOfBirthPrecision))
                retVal.DateOfBirthPrecision = TormeRo.Core.Model.DataTypes.DatePrecision.Day;
            else if ("m".Equals(instance.DateOfBirthPrecision))
                retVal.DateOfBirthPrecision = TormeRo.Core.Model.DataTypes.DatePrecision.Month;
            else if ("Y".Equals(instance.DateOfBirthPrecision))
                retVal.DateOfBirthPrecision = TormeRo.Core.Model.DataTypes.DatePrecision.Year;
            else if ("F".Equals(instance.DateOfBirthPrecision))
                retVal.DateOfBirthPrecision = TormeRo.Core.Model.DataTypes.DatePrecision.Full;
            if (instance.DeceasedDate.HasValue)
                retVal.DeceasedDate = instance.DeceasedDate.Value;
            // Decoding mirrors the date-of-birth chain and the forward encoding. The codes must
            // match the letters written by MapToTarget exactly, including case.
            if ("S".Equals(instance.DeceasedDatePrecision))
                retVal.DeceasedDatePrecision = TormeRo.Core.Model.DataTypes.DatePrecision.Second;
            else if ("M".Equals(instance.DeceasedDatePrecision))
                retVal.DeceasedDatePrecision = TormeRo.Core.Model.DataTypes.DatePrecision.Minute;
            else if ("H".Equals(instance.DeceasedDatePrecision))
                retVal.DeceasedDatePrecision = TormeRo.Core.Model.DataTypes.DatePrecision.Hour;
            else if ("D".Equals(instance.DeceasedDatePrecision))
                retVal.DeceasedDatePrecision = TormeRo.Core.Model.DataTypes.DatePrecision.Day;
            else if ("m".Equals(instance.DeceasedDatePrecision))
                retVal.DeceasedDatePrecision = TormeRo.Core.Model.DataTypes.DatePrecision.Month;
            else if ("Y".Equals(instance.DeceasedDatePrecision))
                retVal.DeceasedDatePrecision = TormeRo.Core.Model.DataTypes.DatePrecision.Year;
            else if ("F".Equals(instance.DeceasedDatePrecision))
                retVal.DeceasedDatePrecision = TormeRo.Core.Model.DataTypes.DatePrecision.Full;
            // Person keys are copied back only when the row holds them.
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
