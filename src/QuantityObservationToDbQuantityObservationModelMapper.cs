/*
 * Converts a core quantity observation to and from three persistence rows: a quantity row, an act
 * version row and an observation row, each holding part of the model's fields. Each direction
 * builds a fresh object and copies only the fields that row owns, so no single reverse mapping
 * yields a complete model. The version key links the rows. A model with VersionKey G yields a
 * DbActVersion whose VersionKey is G, plus quantity and observation rows whose ParentKey is G, and
 * the reverse maps read G back into VersionKey. The untyped object overloads reach only the
 * quantity row pairing.
 */
using TormeRo.Core.Model;
using TormeRo.Core.Model.Acts;
using TormeRo.Core.Model.Map.Builder;
using TormeRo.Persistence.Data.Model.Acts;
using System;

namespace TormeRo.Persistence.Data.ModelMap
{
    /// <summary>
    /// The DbActVersion and DbObservation pairings are implemented explicitly, so they can be
    /// called only through a reference typed as the matching generic interface. Calls made on the
    /// class itself resolve to the DbQuantityObservation methods.
    /// </summary>
    public sealed class QuantityObservationToDbQuantityObservationModelMapper : IModelMapper,
        IModelMapper<TormeRo.Core.Model.Acts.QuantityObservation, TormeRo.Persistence.Data.Model.Acts.DbQuantityObservation>,
        IModelMapper<TormeRo.Core.Model.Acts.QuantityObservation, TormeRo.Persistence.Data.Model.Acts.DbActVersion>,
        IModelMapper<TormeRo.Core.Model.Acts.QuantityObservation, TormeRo.Persistence.Data.Model.Acts.DbObservation>
    {
        private TormeRo.Core.Model.Map.ModelMapper m_mapper;

        public QuantityObservationToDbQuantityObservationModelMapper(TormeRo.Core.Model.Map.ModelMapper mapper)
        {
            this.m_mapper = mapper;
        }

        /// <summary>
        /// SourceType and TargetType describe only the quantity row pairing, which matches what the
        /// untyped overloads accept and return.
        /// </summary>
        public System.Type SourceType { get { return typeof(TormeRo.Core.Model.Acts.QuantityObservation); } }

        public System.Type TargetType { get { return typeof(TormeRo.Persistence.Data.Model.Acts.DbQuantityObservation); } }

        /// <summary>
        /// Untyped entry for the row-to-model direction. Unlike the typed overloads, a null
        /// argument throws here instead of returning null.
        /// </summary>
        public Object MapToSource(Object o)
        {
            if (o == null)
                throw new ArgumentNullException(nameof(o));
            DbQuantityObservation obj;
            // A failed cast is rethrown as ArgumentException with the cast error kept as the inner
            // exception, so wrong input surfaces as one exception type.
            try { obj = (DbQuantityObservation)o; } catch (Exception e) { throw new ArgumentException($"Expected instance of { typeof(DbQuantityObservation)}", "instance", e); }
            // obj is statically a DbQuantityObservation, so this binds to the public typed
            // overload rather than recursing into this method.
            return MapToSource(obj);
        }

        public Object MapToTarget(Object o)
        {
            if (o == null)
                throw new ArgumentNullException(nameof(o));
            TormeRo.Core.Model.Acts.QuantityObservation obj;
            // The same cast rule as the reverse direction applies: only a core QuantityObservation
            // is accepted.
            try { obj = (TormeRo.Core.Model.Acts.QuantityObservation)o; } catch (Exception e) { throw new ArgumentException($"Expected instance of { typeof(TormeRo.Core.Model.Acts.QuantityObservation)}", "instance", e); }
            return MapToTarget(obj);
        }

        /// <summary>
        /// Copies the three quantity-specific fields. Act-level and observation-level fields are
        /// handled by the other two pairings.
        /// </summary>
        public DbQuantityObservation MapToTarget(TormeRo.Core.Model.Acts.QuantityObservation instance)
        {
            // Null in gives null out, so an absent value passes through without the caller needing
            // a guard.
            if (instance is null)
                return null;
            // Each nullable source field is copied only when it has a value. An empty one leaves
            // the new row's property as the row type initialises it. VersionKey lands in
            // ParentKey, which ties this row to the act version row.
            TormeRo.Persistence.Data.Model.Acts.DbQuantityObservation retVal = new DbQuantityObservation();
            // Map properties
            // UnitOfMeasureKey
            if (instance.UnitOfMeasureKey != null)
                retVal.UnitOfMeasureKey = instance.UnitOfMeasureKey.Value;
            // Value
            if (instance.Value != null)
                retVal.Value = instance.Value.Value;
            // ParentKey
            if (instance.VersionKey != null)
                retVal.ParentKey = instance.VersionKey.Value;
            return retVal;
        }

        /// <summary>
        /// The row-to-model copy assigns the row's properties straight across without presence
        /// checks. ParentKey becomes the model's VersionKey.
        /// </summary>
        public TormeRo.Core.Model.Acts.QuantityObservation MapToSource(DbQuantityObservation instance)
        {
            if (instance is null)
                return null;
            // The result holds only these three fields plus whatever the model's constructor sets.
            // Act-level fields come from the DbActVersion mapping instead.
            TormeRo.Core.Model.Acts.QuantityObservation retVal = new TormeRo.Core.Model.Acts.QuantityObservation();
            // Map properties
            // UnitOfMeasureKey
            retVal.UnitOfMeasureKey = instance.UnitOfMeasureKey;
            // Value
            retVal.Value = instance.Value;
            // ParentKey
            retVal.VersionKey = instance.ParentKey;
            return retVal;
        }

        /// <summary>
        /// Copies the act-level and versioning fields. Both Key and VersionKey come across, so this
        /// row carries the version identity that the quantity and observation rows refer to through
        /// ParentKey.
        /// </summary>
        DbActVersion IModelMapper<TormeRo.Core.Model.Acts.QuantityObservation, DbActVersion>.MapToTarget(TormeRo.Core.Model.Acts.QuantityObservation instance)
        {
            if (instance is null)
                return null;
            // Names differ between the two sides in two places: VersionSequence becomes
            // VersionSequenceId, and PreviousVersionKey becomes ReplacesVersionKey. IsNegated,
            // IsHeadVersion and CreationTime are copied without a check, so the model's values
            // always replace the row's initial ones.
            TormeRo.Persistence.Data.Model.Acts.DbActVersion retVal = new DbActVersion();
            // Map properties
            // TemplateKey
            if (instance.TemplateKey != null)
                retVal.TemplateKey = instance.TemplateKey.Value;
            // ClassConceptKey
            if (instance.ClassConceptKey != null)
                retVal.ClassConceptKey = instance.ClassConceptKey.Value;
            // MoodConceptKey
            if (instance.MoodConceptKey != null)
                retVal.MoodConceptKey = instance.MoodConceptKey.Value;
            // IsNegated
            retVal.IsNegated = instance.IsNegated;
            // ActTime
            if (instance.ActTime != null)
                retVal.ActTime = instance.ActTime.Value;
            // StartTime
            if (instance.StartTime != null)
                retVal.StartTime = instance.StartTime.Value;
            // StopTime
            if (instance.StopTime != null)
                retVal.StopTime = instance.StopTime.Value;
            // ReasonConceptKey
            if (instance.ReasonConceptKey != null)
                retVal.ReasonConceptKey = instance.ReasonConceptKey.Value;
            // ObsoletionReasonKey
            if (instance.ObsoletionReasonKey != null)
                retVal.ObsoletionReasonKey = instance.ObsoletionReasonKey.Value;
            // StatusConceptKey
            if (instance.StatusConceptKey != null)
                retVal.StatusConceptKey = instance.StatusConceptKey.Value;
            // TypeConceptKey
            if (instance.TypeConceptKey != null)
                retVal.TypeConceptKey = instance.TypeConceptKey.Value;
            // VersionKey
            if (instance.VersionKey != null)
                retVal.VersionKey = instance.VersionKey.Value;
            // Key
            if (instance.Key != null)
                retVal.Key = instance.Key.Value;
            // GeoTag
            if (instance.GeoTagKey != null)
                retVal.GeoTagKey = instance.GeoTagKey.Value;
            // VersionSequenceId
            if (instance.VersionSequence != null)
                retVal.VersionSequenceId = instance.VersionSequence.Value;
            // ReplacesVersionKey
            if (instance.PreviousVersionKey != null)
                retVal.ReplacesVersionKey = instance.PreviousVersionKey.Value;
            // IsHeadVersion
            retVal.IsHeadVersion = instance.IsHeadVersion;
            // CreatedByKey
            if (instance.CreatedByKey != null)
                retVal.CreatedByKey = instance.CreatedByKey.Value;
            // ObsoletedByKey
            if (instance.ObsoletedByKey != null)
                retVal.ObsoletedByKey = instance.ObsoletedByKey.Value;
            // CreationTime
            retVal.CreationTime = instance.CreationTime;
            // ObsoletionTime
            if (instance.ObsoletionTime != null)
                retVal.ObsoletionTime = instance.ObsoletionTime.Value;
            return retVal;
        }

        /// <summary>
        /// Reverses the act version mapping. ClassConceptKey, MoodConceptKey, StatusConceptKey,
        /// TypeConceptKey, VersionKey, Key and CreatedByKey are assigned directly. The other
        /// nullable fields are copied only when the row has a value, so an absent value leaves the
        /// model property as constructed.
        /// </summary>
        TormeRo.Core.Model.Acts.QuantityObservation IModelMapper<TormeRo.Core.Model.Acts.QuantityObservation, DbActVersion>.MapToSource(DbActVersion instance)
        {
            if (instance is null)
                return null;
            // Only act and version fields are filled here. Value, UnitOfMeasureKey,
            // InterpretationConceptKey and ValueType stay unset, since those belong to the other
            // two row types.
            TormeRo.Core.Model.Acts.QuantityObservation retVal = new TormeRo.Core.Model.Acts.QuantityObservation();
            // Map properties
            // TemplateKey
            if (instance.TemplateKey != null)
                retVal.TemplateKey = instance.TemplateKey.Value;
            // ClassConceptKey
            retVal.ClassConceptKey = instance.ClassConceptKey;
            // MoodConceptKey
            retVal.MoodConceptKey = instance.MoodConceptKey;
            // IsNegated
            retVal.IsNegated = instance.IsNegated;
            // ActTime
            if (instance.ActTime != null)
                retVal.ActTime = instance.ActTime.Value;
            // StartTime
            if (instance.StartTime != null)
                retVal.StartTime = instance.StartTime.Value;
            // StopTime
            if (instance.StopTime != null)
                retVal.StopTime = instance.StopTime.Value;
            // ReasonConceptKey
            if (instance.ReasonConceptKey != null)
                retVal.ReasonConceptKey = instance.ReasonConceptKey.Value;
            // ObsoletionReasonKey
            if (instance.ObsoletionReasonKey != null)
                retVal.ObsoletionReasonKey = instance.ObsoletionReasonKey.Value;
            // StatusConceptKey
            retVal.StatusConceptKey = instance.StatusConceptKey;
            // TypeConceptKey
            retVal.TypeConceptKey = instance.TypeConceptKey;
            // VersionKey
            retVal.VersionKey = instance.VersionKey;
            // Key
            retVal.Key = instance.Key;
            // GeoTag
            if (instance.GeoTagKey != null)
                retVal.GeoTagKey = instance.GeoTagKey.Value;
            // VersionSequenceId
            if (instance.VersionSequenceId != null)
                retVal.VersionSequence = instance.VersionSequenceId.Value;
            // ReplacesVersionKey
            if (instance.ReplacesVersionKey != null)
                retVal.PreviousVersionKey = instance.ReplacesVersionKey.Value;
            // IsHeadVersion
            retVal.IsHeadVersion = instance.IsHeadVersion;
            // CreatedByKey
            retVal.CreatedByKey = instance.CreatedByKey;
            // ObsoletedByKey
            if (instance.ObsoletedByKey != null)
                retVal.ObsoletedByKey = instance.ObsoletedByKey.Value;
            // CreationTime
            retVal.CreationTime = instance.CreationTime;
            // ObsoletionTime
            if (instance.ObsoletionTime != null)
                retVal.ObsoletionTime = instance.ObsoletionTime.Value;
            return retVal;
        }

        /// <summary>
        /// Copies the observation-level fields. ParentKey again takes the model's VersionKey, so
        /// for the same model this row and the quantity row share one parent version.
        /// </summary>
        DbObservation IModelMapper<TormeRo.Core.Model.Acts.QuantityObservation, DbObservation>.MapToTarget(TormeRo.Core.Model.Acts.QuantityObservation instance)
        {
            if (instance is null)
                return null;
            // ValueType is copied without a check, while InterpretationConceptKey is copied only
            // when it has a value.
            TormeRo.Persistence.Data.Model.Acts.DbObservation retVal = new DbObservation();
            // Map properties
            // ParentKey
            if (instance.VersionKey != null)
                retVal.ParentKey = instance.VersionKey.Value;
            // InterpretationConceptKey
            if (instance.InterpretationConceptKey != null)
                retVal.InterpretationConceptKey = instance.InterpretationConceptKey.Value;
            // ValueType
            retVal.ValueType = instance.ValueType;
            return retVal;
        }

        /// <summary>
        /// Reverses the observation mapping. All three fields are assigned directly with no
        /// presence check, and ParentKey returns to VersionKey.
        /// </summary>
        TormeRo.Core.Model.Acts.QuantityObservation IModelMapper<TormeRo.Core.Model.Acts.QuantityObservation, DbObservation>.MapToSource(DbObservation instance)
        {
            if (instance is null)
                return null;
            TormeRo.Core.Model.Acts.QuantityObservation retVal = new TormeRo.Core.Model.Acts.QuantityObservation();
            // Map properties
            // ParentKey
            retVal.VersionKey = instance.ParentKey;
            // InterpretationConceptKey
            retVal.InterpretationConceptKey = instance.InterpretationConceptKey;
            // ValueType
            retVal.ValueType = instance.ValueType;
            // The returned model carries only VersionKey, InterpretationConceptKey and ValueType
            // from this row.
            return retVal;
        }
    }
}
