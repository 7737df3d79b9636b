/*
 * Converts a date observation domain object to and from three persistence rows: the date-specific
 * row, the shared act version row and the observation row. Each row has its own typed
 * MapToTarget/MapToSource pair. The object-typed MapToSource and MapToTarget cast their argument
 * and forward to the DbDateObservation pair, so the non-generic interface only ever handles the
 * date row. Every typed method returns null for null input and builds a new object, mostly copying
 * only those source fields that hold a value. The date and observation rows both point at the act
 * version through a ParentKey taken from the domain VersionKey.
 */
using TormeRo.Core.Model.DataTypes;
using TormeRo.Core.Model.Map;
using TormeRo.Core.Model.Map.Builder;
using TormeRo.Core.Model.Roles;
using TormeRo.Persistence.Data.Model.Acts;
using System;
using A = TormeRo.Core.Model.Acts;

namespace TormeRo.Persistence.Data.ModelMap
{
    /// <summary>
    /// Date observation mapping
    /// </summary>
    public sealed class DateObservationToDbDateObservationModelMapper : IModelMapper, 
        IModelMapper<A.DateObservation, DbDateObservation>,
        IModelMapper<A.DateObservation, DbActVersion>,
        IModelMapper<A.DateObservation, DbObservation>
    {
        ModelMapper m_mapper;

        /// <summary>
        /// DI construction
        /// </summary>
        public DateObservationToDbDateObservationModelMapper(ModelMapper mapper)
        {
            // Keeps the injected mapper for the lifetime of this instance.
            this.m_mapper = mapper;
        }

        /// <summary>
        /// Gets the source type
        /// </summary>
        public Type SourceType => typeof(A.DateObservation);

        /// <summary>
        /// Gets the target type
        /// </summary>
        public Type TargetType => typeof(DbDateObservation);

        /// <summary>
        /// Map to source
        /// </summary>
        public object MapToSource(object o)
        {
            // The object-typed entry points throw on null, unlike the typed overloads, which
            // return null.
            if (o == null)
            {
                throw new ArgumentNullException(nameof(o));
            }
            else
            {
                DbDateObservation instance;
                try
                {
                    // A wrong type makes this cast throw, and the catch rethrows it as an
                    // ArgumentException with the cast error as the inner exception, naming
                    // "instance" as the parameter.
                    instance = (DbDateObservation)o;
                }
                catch (Exception e)
                {
                    throw new ArgumentException(String.Format("Expected instance of {0}", typeof(DbDateObservation)), nameof(instance), e);
                }
                // Since instance is statically a DbDateObservation, overload resolution picks the
                // typed method below, so this call does not recurse into itself.
                return this.MapToSource(instance);
            }
        }

        /// <summary>
        /// Map to target
        /// </summary>
        public object MapToTarget(object o)
        {
            if (o == null)
            {
                throw new ArgumentNullException(nameof(o));
            }
            else
            {
                A.DateObservation instance;
                try
                {
                    instance = (A.DateObservation)o;
                }
                catch (Exception e)
                {
                    throw new ArgumentException(String.Format("Expected instance of {0}", typeof(A.DateObservation)), nameof(instance), e);
                }
                // Same as above: the static type A.DateObservation routes this to the typed
                // MapToTarget, not back to this method.
                return this.MapToTarget(instance);
            }
        }

        /// <summary>
        /// Map to target type
        /// </summary>
        public DbDateObservation MapToTarget(A.DateObservation instance)
        {
            if (instance == null)
            {
                return null;
            }
            var retVal = new DbDateObservation();
            // When the domain value is null, the row's Value stays at whatever default
            // DbDateObservation gives it.
            if (instance.Value.HasValue) retVal.Value = instance.Value.Value;
            // Precision is stored as a one-letter code, and case matters: Minute becomes "M" while
            // Month becomes "m". A precision not listed here leaves the row's ValuePrecision
            // unset.
            if (instance.ValuePrecision != null)
            {
                if (instance.ValuePrecision.Value == DatePrecision.Second)
                    retVal.ValuePrecision = "S";
                else if (instance.ValuePrecision.Value == DatePrecision.Minute)
                    retVal.ValuePrecision = "M";
                else if (instance.ValuePrecision.Value == DatePrecision.Hour)
                    retVal.ValuePrecision = "H";
                else if (instance.ValuePrecision.Value == DatePrecision.Day)
                    retVal.ValuePrecision = "D";
                else if (instance.ValuePrecision.Value == DatePrecision.Month)
                    retVal.ValuePrecision = "m";
                else if (instance.ValuePrecision.Value == DatePrecision.Year)
                    retVal.ValuePrecision = "Y";
                else if (instance.ValuePrecision.Value == DatePrecision.Full)
                    retVal.ValuePrecision = "F";
            }
            // ParentKey links this row to the act version row. Without a VersionKey it keeps its
            // default.
            if (instance.VersionKey.HasValue) retVal.ParentKey = instance.VersionKey.Value;

            return retVal;
        }

        /// <summary>
        /// Map to source types
        /// </summary>
        public A.DateObservation MapToSource(DbDateObservation instance)
        {
            if (instance == null)
            {
                return null;
            }

            var retVal = new A.DateObservation();
            // Value is copied without a check, whatever the row holds.
            retVal.Value = instance.Value;
            // string.Equals is ordinal and case-sensitive, so "m" reads back as Month and "M" as
            // Minute. Round trip: Month becomes "m" and comes back as Month. A null or unknown
            // code leaves ValuePrecision unset.
            if ("S".Equals(instance.ValuePrecision))
                retVal.ValuePrecision = DatePrecision.Second;
            else if ("M".Equals(instance.ValuePrecision))
                retVal.ValuePrecision = DatePrecision.Minute;
            else if ("H".Equals(instance.ValuePrecision))
                retVal.ValuePrecision = DatePrecision.Hour;
            else if ("D".Equals(instance.ValuePrecision))
                retVal.ValuePrecision = DatePrecision.Day;
            else if ("m".Equals(instance.ValuePrecision))
                retVal.ValuePrecision = DatePrecision.Month;
            else if ("Y".Equals(instance.ValuePrecision))
                retVal.ValuePrecision = DatePrecision.Year;
            else if ("F".Equals(instance.ValuePrecision))
                retVal.ValuePrecision = DatePrecision.Full;
            // This reverses the ParentKey assignment in MapToTarget, giving the domain object its
            // version key back.
            retVal.VersionKey = instance.ParentKey;
            return retVal;

        }

        /// <summary>
        /// Map to target type
        /// </summary>
        DbActVersion IModelMapper<A.DateObservation, DbActVersion>.MapToTarget(A.DateObservation instance)
        {
            // Builds the act version row, which carries the fields every act shares rather than
            // anything date-specific.
            if (instance == null)
            {
                return null;
            }

            var retVal = new DbActVersion();
            // Nullable targets take the nullable value directly. Elsewhere .Value unwraps into the
            // row's property, so an absent domain key leaves the row default in place.
            if (instance.TemplateKey.HasValue) retVal.TemplateKey = instance.TemplateKey;
            if (instance.ClassConceptKey.HasValue) retVal.ClassConceptKey = instance.ClassConceptKey.Value;
            if (instance.MoodConceptKey.HasValue) retVal.MoodConceptKey = instance.MoodConceptKey.Value;
            // IsNegated, IsHeadVersion and CreationTime are always copied, with no presence check.
            retVal.IsNegated = instance.IsNegated;
            if (instance.ActTime != null) retVal.ActTime = instance.ActTime;
            if (instance.StartTime != null) retVal.StartTime = instance.StartTime;
            if (instance.StopTime != null) retVal.StopTime = instance.StopTime;
            if (instance.ReasonConceptKey.HasValue) retVal.ReasonConceptKey = instance.ReasonConceptKey;
            if (instance.ObsoletionReasonKey.HasValue) retVal.ObsoletionReasonKey = instance.ObsoletionReasonKey;
            if (instance.StatusConceptKey.HasValue) retVal.StatusConceptKey = instance.StatusConceptKey.Value;
            if (instance.TypeConceptKey.HasValue) retVal.TypeConceptKey = instance.TypeConceptKey.Value;
            if (instance.VersionKey.HasValue) retVal.VersionKey = instance.VersionKey.Value;
            if (instance.Key.HasValue) retVal.Key = instance.Key.Value;
            if (instance.GeoTagKey.HasValue) retVal.GeoTagKey = instance.GeoTagKey;
            // The names differ between the models: VersionSequence maps to VersionSequenceId and
            // PreviousVersionKey to ReplacesVersionKey.
            if (instance.VersionSequence.HasValue) retVal.VersionSequenceId = instance.VersionSequence.Value;
            if (instance.PreviousVersionKey.HasValue) retVal.ReplacesVersionKey = instance.PreviousVersionKey;
            retVal.IsHeadVersion = instance.IsHeadVersion;
            if (instance.CreatedByKey.HasValue) retVal.CreatedByKey = instance.CreatedByKey.Value;
            if (instance.ObsoletedByKey.HasValue) retVal.ObsoletedByKey = instance.ObsoletedByKey;
            retVal.CreationTime = instance.CreationTime;
            // ObsoletionTime is copied only when present, like ActTime, StartTime and StopTime
            // above.
            if (instance.ObsoletionTime != null) retVal.ObsoletionTime = instance.ObsoletionTime;

            return retVal;

        }

        /// <summary>
        /// Map to source types
        /// </summary>
        A.DateObservation IModelMapper<A.DateObservation, DbActVersion>.MapToSource(DbActVersion instance)
        {
            if (instance == null)
            {
                return null;
            }

            // Reverse of the act version mapping. Fields guarded by HasValue stay unset on the
            // domain object when the row has no value.
            var retVal = new A.DateObservation();
            if (instance.TemplateKey.HasValue) retVal.TemplateKey = instance.TemplateKey;
            // The class, mood, status and type concept keys, VersionKey, Key and CreatedByKey are
            // assigned without a check, so the row's values carry over as they are.
            retVal.ClassConceptKey = instance.ClassConceptKey;
            retVal.MoodConceptKey = instance.MoodConceptKey;
            retVal.IsNegated = instance.IsNegated;
            if (instance.ActTime.HasValue) retVal.ActTime = instance.ActTime;
            if (instance.StartTime.HasValue) retVal.StartTime = instance.StartTime;
            if (instance.StopTime.HasValue) retVal.StopTime = instance.StopTime;
            if (instance.ReasonConceptKey.HasValue) retVal.ReasonConceptKey = instance.ReasonConceptKey;
            if (instance.ObsoletionReasonKey.HasValue) retVal.ObsoletionReasonKey = instance.ObsoletionReasonKey;
            retVal.StatusConceptKey = instance.StatusConceptKey;
            retVal.TypeConceptKey = instance.TypeConceptKey;
            retVal.VersionKey = instance.VersionKey;
            retVal.Key = instance.Key;
            if (instance.GeoTagKey.HasValue) retVal.GeoTagKey = instance.GeoTagKey;
            // The sequence id is unwrapped into the domain VersionSequence only when the row has
            // one.
            if (instance.VersionSequenceId.HasValue) retVal.VersionSequence = instance.VersionSequenceId.Value;
            if (instance.ReplacesVersionKey.HasValue) retVal.PreviousVersionKey = instance.ReplacesVersionKey;
            retVal.IsHeadVersion = instance.IsHeadVersion;
            retVal.CreatedByKey = instance.CreatedByKey;
            if (instance.ObsoletedByKey.HasValue) retVal.ObsoletedByKey = instance.ObsoletedByKey;
            retVal.CreationTime = instance.CreationTime;
            if (instance.ObsoletionTime.HasValue) retVal.ObsoletionTime = instance.ObsoletionTime;
            return retVal;

        }

        /// <summary>
        /// Map to target type
        /// </summary>
        DbObservation IModelMapper<A.DateObservation, DbObservation>.MapToTarget(A.DateObservation instance)
        {
            if (instance == null)
            {
                return null;
            }
            // The observation row holds only what is common to observations: the parent link, the
            // interpretation and the value type.
            var retVal = new DbObservation();
            // This uses the same ParentKey rule as the date row, so both rows for one observation
            // point at the same version key.
            if (instance.VersionKey.HasValue) retVal.ParentKey = instance.VersionKey.Value;
            if (instance.InterpretationConceptKey.HasValue) retVal.InterpretationConceptKey = instance.InterpretationConceptKey.Value;
            // ValueType is copied as it is, with no check.
            retVal.ValueType = instance.ValueType;

            return retVal;

        }

        /// <summary>
        /// Map to source types
        /// </summary>
        A.DateObservation IModelMapper<A.DateObservation, DbObservation>.MapToSource(DbObservation instance)
        {
            if (instance == null)
            {
                return null;
            }

            // The result carries only VersionKey, InterpretationConceptKey and ValueType. Value,
            // precision and the act fields stay at their defaults.
            var retVal = new A.DateObservation();
            retVal.VersionKey = instance.ParentKey;
            retVal.InterpretationConceptKey = instance.InterpretationConceptKey;
            retVal.ValueType = instance.ValueType;
            return retVal;

        }


    }
}
