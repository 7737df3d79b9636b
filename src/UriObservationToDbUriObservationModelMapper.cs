/*
 * Splits one UriObservation across three persistence rows and rebuilds it from them, using
 * explicit typed mappings to DbUriObservation, DbActVersion and DbObservation. The
 * DbUriObservation and DbObservation rows take their ParentKey from the observation's VersionKey,
 * and DbActVersion carries that same VersionKey, so all three rows share one version key. Each
 * mapping copies only its own slice of properties, and each reverse mapping returns a partly
 * filled UriObservation holding just that slice. The untyped IModelMapper members report
 * UriObservation and DbUriObservation as the source and target types. They cast their argument and
 * hand off to the DbUriObservation overloads only.
 */
using TormeRo.Core.Model.Map.Builder;
using System;
using TormeRo.Core.Model.Map;
using TormeRo.Core.Model.Acts;
using TormeRo.Persistence.Data.Model.Acts;

namespace TormeRo.Persistence.Data.ModelMap
{
    /// <summary>
    /// Map a <see cref="UriObservation"/> to a <see cref="DbUriObservation"/>
    /// </summary>
    public sealed class UriObservationToDbUriObservationModelMapper : IModelMapper, IModelMapper<UriObservation, DbUriObservation>, IModelMapper<UriObservation, DbActVersion>, IModelMapper<UriObservation, DbObservation>
    {
        private ModelMapper m_mapper;
        public UriObservationToDbUriObservationModelMapper(ModelMapper mapper)
        {
            this.m_mapper = mapper;
        }

        /// <summary>
        /// Get the source type<see cref="UriObservation" />
        /// </summary>
        public Type SourceType
        {
            get
            {
                return typeof(UriObservation);
            }
        }

        /// <summary>
        /// Gets the target type<see cref="DbUriObservation" />
        /// </summary>
        public Type TargetType
        {
            get
            {
                return typeof(DbUriObservation);
            }
        }

        /// <summary>
        /// Non-morphing map operation
        /// </summary>
        public object MapToSource(object o)
        {
            // The untyped entry points reject null with ArgumentNullException, while the typed
            // overloads they call return null for a null input.
            if (o == null)
            {
                throw new ArgumentNullException(nameof(o));

            }

            DbUriObservation inst;
            // A failed cast is rethrown as an ArgumentException with the cast error as its inner
            // exception, so callers see one exception type for a wrong argument type.
            try
            {
                inst = (DbUriObservation)o;
            }
            catch (Exception e)
            {
                throw new ArgumentException(String.Format("Expected instance of {0}", typeof(DbUriObservation)), "instance", e);
            }
            // Because inst is declared as DbUriObservation, this call binds to the public typed
            // overload. The DbActVersion and DbObservation mappings are explicit interface members
            // and are only reachable through those interface types.
            return this.MapToSource(inst);
        }

        /// <summary>
        /// Non-typed version of model map convert
        /// </summary>
        public object MapToTarget(object o)
        {
            if (o == null)
            {
                throw new ArgumentNullException(nameof(o));

            }

            UriObservation inst;
            try
            {
                // Only a UriObservation passes this cast. Any other object, including a
                // DbUriObservation passed the wrong way, ends in the ArgumentException below.
                inst = (UriObservation)o;
            }
            catch (Exception e)
            {
                throw new ArgumentException(String.Format("Expected instance of {0}", typeof(UriObservation)), "instance", e);
            }
            // Binds to the public DbUriObservation overload, so this untyped path never produces
            // the act-version or observation rows.
            return this.MapToTarget(inst);
        }


        /// <summary>
        /// Maps <paramref name="instance"/> to a <see cref="DbUriObservation"/>
        /// </summary>
        public DbUriObservation MapToTarget(UriObservation instance)
        {
            // Each nullable source value is copied only when it has a value. Otherwise the target
            // property keeps whatever the DbUriObservation constructor left there, and no null is
            // written to it.
            if (instance == null) return null;
            var retVal = new DbUriObservation();
            if (instance.ContentClassKey.HasValue)
                retVal.ContentClassKey = instance.ContentClassKey.Value;
            retVal.MimeType = instance.MimeType;
            // MimeType, Hash and Value are reference-copied as they stand, with no check that Hash
            // matches Value.
            retVal.Hash = instance.Hash;
            retVal.Value = instance.Value;
            if (instance.AvailabilityStartTime.HasValue)
                retVal.AvailabilityStartTime = instance.AvailabilityStartTime.Value;
            if (instance.AvailabilityStopTime.HasValue)
                retVal.AvailabilityStopTime = instance.AvailabilityStopTime.Value;
            // VersionKey becomes ParentKey, which links this URI row to the act version row built
            // by the DbActVersion mapping. For example, VersionKey = V gives ParentKey = V here
            // and VersionKey = V on the DbActVersion row.
            if (instance.VersionKey.HasValue)
                retVal.ParentKey = instance.VersionKey.Value;
            return retVal;
        }

        /// <summary>
        /// Maps <paramref name="instance"/> to a <see cref="UriObservation"/> and it's child table
        /// </summary>
        public UriObservation MapToSource(DbUriObservation instance)
        {
            // The result holds only the URI-specific fields and VersionKey. Act-version and
            // observation fields stay at their construction defaults until the other two reverse
            // mappings are applied.
            if (instance == null) return null;
            var retVal = new UriObservation();
            // Copy properties
            retVal.ContentClassKey = instance.ContentClassKey;
            retVal.MimeType = instance.MimeType;
            retVal.Hash = instance.Hash;
            retVal.Value = instance.Value;
            if (instance.AvailabilityStartTime.HasValue)
                retVal.AvailabilityStartTime = instance.AvailabilityStartTime.Value;
            if (instance.AvailabilityStopTime.HasValue)
                retVal.AvailabilityStopTime = instance.AvailabilityStopTime.Value;
            // ParentKey is copied straight back into VersionKey, reversing the link set in the
            // forward mapping.
            retVal.VersionKey = instance.ParentKey;
            return retVal;
        }

        /// <summary>
        /// Maps the instance to another instance
        /// </summary>
        DbActVersion IModelMapper<UriObservation, DbActVersion>.MapToTarget(UriObservation instance)
        {
            // Carries the act-level and versioning fields, none of the URI or observation fields.
            // Several properties change name on the way: VersionSequence becomes VersionSequenceId
            // and PreviousVersionKey becomes ReplacesVersionKey.
            if (instance == null) return null;
            var retVal = new DbActVersion();
            // Copy properties
            if (instance.TemplateKey.HasValue)
                retVal.TemplateKey = instance.TemplateKey.Value;
            if (instance.ClassConceptKey.HasValue)
                retVal.ClassConceptKey = instance.ClassConceptKey.Value;
            if (instance.MoodConceptKey.HasValue)
                retVal.MoodConceptKey = instance.MoodConceptKey.Value;
            // IsNegated, IsHeadVersion and CreationTime are assigned without a HasValue check, so
            // they are always written to the row.
            retVal.IsNegated = instance.IsNegated;
            if (instance.ActTime.HasValue)
                retVal.ActTime = instance.ActTime.Value;
            if (instance.StartTime.HasValue)
                retVal.StartTime = instance.StartTime.Value;
            if (instance.StopTime.HasValue)
                retVal.StopTime = instance.StopTime.Value;
            if (instance.ReasonConceptKey.HasValue)
                retVal.ReasonConceptKey = instance.ReasonConceptKey.Value;
            if (instance.ObsoletionReasonKey.HasValue)
                retVal.ObsoletionReasonKey = instance.ObsoletionReasonKey.Value;
            if (instance.StatusConceptKey.HasValue)
                retVal.StatusConceptKey = instance.StatusConceptKey.Value;
            if (instance.TypeConceptKey.HasValue)
                retVal.TypeConceptKey = instance.TypeConceptKey.Value;
            if (instance.VersionKey.HasValue)
                retVal.VersionKey = instance.VersionKey.Value;
            // Key is copied only when present. A new observation with no Key leaves the row's Key
            // at its default.
            if (instance.Key.HasValue)
                retVal.Key = instance.Key.Value;
            if (instance.GeoTagKey.HasValue)
                retVal.GeoTagKey = instance.GeoTagKey.Value;
            if (instance.VersionSequence.HasValue)
                retVal.VersionSequenceId = instance.VersionSequence.Value;
            if (instance.PreviousVersionKey.HasValue)
                retVal.ReplacesVersionKey = instance.PreviousVersionKey.Value;
            // Copies the caller's flag as given, with no check against other versions.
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
        /// Maps from source
        /// </summary>
        UriObservation IModelMapper<UriObservation, DbActVersion>.MapToSource(DbActVersion instance)
        {
            // The reverse of the DbActVersion mapping. Fields that are required on the model side
            // are assigned directly, while nullable row values are copied only when present.
            if (instance == null) return null;
            var retVal = new UriObservation();
            // Copy properties
            if (instance.TemplateKey.HasValue)
                retVal.TemplateKey = instance.TemplateKey.Value;
            // Unlike the forward direction, ClassConceptKey and MoodConceptKey are assigned with
            // no HasValue guard.
            retVal.ClassConceptKey = instance.ClassConceptKey;
            retVal.MoodConceptKey = instance.MoodConceptKey;
            retVal.IsNegated = instance.IsNegated;
            if (instance.ActTime.HasValue)
                retVal.ActTime = instance.ActTime.Value;
            if (instance.StartTime.HasValue)
                retVal.StartTime = instance.StartTime.Value;
            if (instance.StopTime.HasValue)
                retVal.StopTime = instance.StopTime.Value;
            if (instance.ReasonConceptKey.HasValue)
                retVal.ReasonConceptKey = instance.ReasonConceptKey.Value;
            if (instance.ObsoletionReasonKey.HasValue)
                retVal.ObsoletionReasonKey = instance.ObsoletionReasonKey.Value;
            retVal.StatusConceptKey = instance.StatusConceptKey;
            retVal.TypeConceptKey = instance.TypeConceptKey;
            // VersionKey and Key come back directly from the row, giving the rebuilt observation
            // its identity for pairing with the other two row mappings.
            retVal.VersionKey = instance.VersionKey;
            retVal.Key = instance.Key;
            if (instance.GeoTagKey.HasValue)
                retVal.GeoTagKey = instance.GeoTagKey.Value;
            // Row names map back to model names: VersionSequenceId becomes VersionSequence and
            // ReplacesVersionKey becomes PreviousVersionKey.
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
        /// Maps a uri observation
        /// </summary>
        DbObservation IModelMapper<UriObservation, DbObservation>.MapToTarget(UriObservation instance)
        {
            // Fills only the generic observation row: the parent link, the interpretation concept
            // and ValueType.
            if (instance == null) return null;
            var retVal = new DbObservation();
            // Copy properties
            if (instance.VersionKey.HasValue)
                retVal.ParentKey = instance.VersionKey.Value;
            if (instance.InterpretationConceptKey.HasValue)
                retVal.InterpretationConceptKey = instance.InterpretationConceptKey.Value;
            // ValueType is copied as it stands, with no check against the URI value.
            retVal.ValueType = instance.ValueType;
            return retVal;
        }

        /// <summary>
        /// Maps the instance to a uri observation
        /// </summary>
        UriObservation IModelMapper<UriObservation, DbObservation>.MapToSource(DbObservation instance)
        {
            // The returned observation holds just VersionKey, InterpretationConceptKey and
            // ValueType. All other fields come from the DbUriObservation and DbActVersion reverse
            // mappings.
            if (instance == null) return null;
            var retVal = new UriObservation();
            // Copy properties
            retVal.VersionKey = instance.ParentKey;
            retVal.InterpretationConceptKey = instance.InterpretationConceptKey;
            retVal.ValueType = instance.ValueType;
            return retVal;

        }
    }
}
