/*
 * Converts a boolean observation domain object to and from three database row shapes: the
 * boolean-value row, the act-version row and the observation row. Each row shape has its own
 * MapToTarget/MapToSource pair. The boolean-row pair is public and is also reached through the
 * object-typed methods, which cast and forward to it. The act-version and observation pairs are
 * explicit interface implementations, callable only through the matching IModelMapper interface.
 * Each pair moves only the fields its row carries, so the three rows for one observation share the
 * version key, stored as ParentKey or VersionKey.
 */
using System;
using TormeRo.Persistence.Data.Model.Acts;
using TormeRo.Core.Model.Acts;
using TormeRo.Core.Model.Map.Builder;
using TormeRo.Core.Model.Map;

namespace TormeRo.Persistence.Data.ModelMap
{
    /// <summary>
    /// Implements the non-generic IModelMapper plus three generic variants, each with the same
    /// source type and a different row type, so which mapping runs depends on the interface the
    /// caller uses.
    /// </summary>
    public sealed class BooleanObservationToDbBooleanObservationModelMapper : IModelMapper, IModelMapper<BooleanObservation, DbBooleanObservation>, IModelMapper<BooleanObservation, DbActVersion>, IModelMapper<BooleanObservation, DbObservation>
    {
        
        private ModelMapper m_mapper;
        
        public BooleanObservationToDbBooleanObservationModelMapper(ModelMapper mapper)
        {
            this.m_mapper = mapper;
        }
        
        /// <summary>
        /// Reported through the non-generic IModelMapper; it always names BooleanObservation,
        /// whichever generic interface is in play.
        /// </summary>
        public global::System.Type SourceType
        {
            get
            {
                return typeof(BooleanObservation);
            }
        }
        
        /// <summary>
        /// Names only DbBooleanObservation, matching the object-typed methods, even though the
        /// class also maps to DbActVersion and DbObservation.
        /// </summary>
        public global::System.Type TargetType
        {
            get
            {
                return typeof(DbBooleanObservation);
            }
        }
        
        /// <summary>
        /// Object-typed entry point: null throws ArgumentNullException, and an object that is not a
        /// DbBooleanObservation throws ArgumentException wrapping the failed cast.
        /// </summary>
        public object MapToSource(object o)
        {
            if ((o == null))
            {
                throw new global::System.ArgumentNullException("o");
            }
            DbBooleanObservation obj;
            try
            {
                obj = ((DbBooleanObservation)(o));
            }
            catch (global::System.Exception e)
            {
                throw new global::System.ArgumentException(string.Format("Expected instance of {0}", typeof(DbBooleanObservation)), "instance", e);
            }
            // obj is statically typed DbBooleanObservation, so overload resolution picks
            // MapToSource(DbBooleanObservation) rather than calling this method again.
            return this.MapToSource(obj);
        }
        
        public object MapToTarget(object o)
        {
            if ((o == null))
            {
                throw new global::System.ArgumentNullException("o");
            }
            BooleanObservation obj;
            try
            {
                obj = ((BooleanObservation)(o));
            }
            catch (global::System.Exception e)
            {
                throw new global::System.ArgumentException(string.Format("Expected instance of {0}", typeof(BooleanObservation)), "instance", e);
            }
            // Same as above: the static type BooleanObservation selects the typed MapToTarget
            // overload, so this is not recursion.
            return this.MapToTarget(obj);
        }
        
        /// <summary>
        /// Unlike the object-typed overload, a null instance here returns null instead of throwing.
        /// </summary>
        public DbBooleanObservation MapToTarget(BooleanObservation instance)
        {
            if ((instance == null))
            {
                return null;
            }
            DbBooleanObservation retVal = new DbBooleanObservation();
            // Value is copied only when the domain value is set; otherwise the row's Value keeps
            // whatever the new DbBooleanObservation starts with.
            if ((instance.Value != null))
            {
                retVal.Value = new global::System.Nullable<bool>(instance.Value.Value);
            }
            // The boolean row is linked by the domain VersionKey, not by Key, so it attaches to
            // one act version rather than to the act as a whole.
            if ((instance.VersionKey != null))
            {
                retVal.ParentKey = instance.VersionKey.Value;
            }
            return retVal;
        }
        
        /// <summary>
        /// Rebuilds only Value and VersionKey; every other domain field keeps its constructor
        /// default and has to come from the other two mappings.
        /// </summary>
        public BooleanObservation MapToSource(DbBooleanObservation instance)
        {
            if ((instance == null))
            {
                return null;
            }
            BooleanObservation retVal = new BooleanObservation();
            retVal.Value = instance.Value;
            // ParentKey is wrapped unconditionally, so the resulting VersionKey is never null.
            retVal.VersionKey = new global::System.Nullable<System.Guid>(instance.ParentKey);
            return retVal;
        }
        
        /// <summary>
        /// Fills the act-version row. Nullable columns are wrapped, while non-nullable columns
        /// (class, mood, status, type concept, VersionKey, Key, CreatedByKey) are assigned only
        /// when the domain value is present and otherwise keep the new row's default.
        /// </summary>
        DbActVersion IModelMapper<BooleanObservation, DbActVersion>.MapToTarget(BooleanObservation instance)
        {
            if ((instance == null))
            {
                return null;
            }
            DbActVersion retVal = new DbActVersion();
            if ((instance.TemplateKey != null))
            {
                retVal.TemplateKey = new global::System.Nullable<System.Guid>(instance.TemplateKey.Value);
            }
            if ((instance.ClassConceptKey != null))
            {
                retVal.ClassConceptKey = instance.ClassConceptKey.Value;
            }
            if ((instance.MoodConceptKey != null))
            {
                retVal.MoodConceptKey = instance.MoodConceptKey.Value;
            }
            // IsNegated, IsHeadVersion and CreationTime are copied without a presence check, as
            // their types allow direct assignment.
            retVal.IsNegated = instance.IsNegated;
            if ((instance.ActTime != null))
            {
                retVal.ActTime = new global::System.Nullable<System.DateTimeOffset>(instance.ActTime.Value);
            }
            if ((instance.StartTime != null))
            {
                retVal.StartTime = new global::System.Nullable<System.DateTimeOffset>(instance.StartTime.Value);
            }
            if ((instance.StopTime != null))
            {
                retVal.StopTime = new global::System.Nullable<System.DateTimeOffset>(instance.StopTime.Value);
            }
            if ((instance.ReasonConceptKey != null))
            {
                retVal.ReasonConceptKey = new global::System.Nullable<System.Guid>(instance.ReasonConceptKey.Value);
            }
            if ((instance.ObsoletionReasonKey != null))
            {
                retVal.ObsoletionReasonKey = new global::System.Nullable<System.Guid>(instance.ObsoletionReasonKey.Value);
            }
            if ((instance.StatusConceptKey != null))
            {
                retVal.StatusConceptKey = instance.StatusConceptKey.Value;
            }
            if ((instance.TypeConceptKey != null))
            {
                retVal.TypeConceptKey = instance.TypeConceptKey.Value;
            }
            if ((instance.VersionKey != null))
            {
                retVal.VersionKey = instance.VersionKey.Value;
            }
            if ((instance.Key != null))
            {
                retVal.Key = instance.Key.Value;
            }
            if ((instance.GeoTagKey != null))
            {
                retVal.GeoTagKey = new global::System.Nullable<System.Guid>(instance.GeoTagKey.Value);
            }
            if ((instance.VersionSequence != null))
            {
                // The domain VersionSequence is stored in the differently named VersionSequenceId
                // column.
                retVal.VersionSequenceId = new global::System.Nullable<long>(instance.VersionSequence.Value);
            }
            if ((instance.PreviousVersionKey != null))
            {
                // PreviousVersionKey on the domain side corresponds to ReplacesVersionKey in the
                // row.
                retVal.ReplacesVersionKey = new global::System.Nullable<System.Guid>(instance.PreviousVersionKey.Value);
            }
            retVal.IsHeadVersion = instance.IsHeadVersion;
            if ((instance.CreatedByKey != null))
            {
                retVal.CreatedByKey = instance.CreatedByKey.Value;
            }
            if ((instance.ObsoletedByKey != null))
            {
                retVal.ObsoletedByKey = new global::System.Nullable<System.Guid>(instance.ObsoletedByKey.Value);
            }
            retVal.CreationTime = instance.CreationTime;
            if ((instance.ObsoletionTime != null))
            {
                retVal.ObsoletionTime = new global::System.Nullable<System.DateTimeOffset>(instance.ObsoletionTime.Value);
            }
            return retVal;
        }
        
        /// <summary>
        /// Reverse of the act-version mapping. Nullable columns are copied only when set, but
        /// non-nullable columns are always wrapped, so keys such as ClassConceptKey, Key and
        /// CreatedByKey always come back non-null.
        /// </summary>
        BooleanObservation IModelMapper<BooleanObservation, DbActVersion>.MapToSource(DbActVersion instance)
        {
            if ((instance == null))
            {
                return null;
            }
            BooleanObservation retVal = new BooleanObservation();
            if ((instance.TemplateKey != null))
            {
                retVal.TemplateKey = new global::System.Nullable<System.Guid>(instance.TemplateKey.Value);
            }
            retVal.ClassConceptKey = new global::System.Nullable<System.Guid>(instance.ClassConceptKey);
            retVal.MoodConceptKey = new global::System.Nullable<System.Guid>(instance.MoodConceptKey);
            retVal.IsNegated = instance.IsNegated;
            if ((instance.ActTime != null))
            {
                retVal.ActTime = new global::System.Nullable<System.DateTimeOffset>(instance.ActTime.Value);
            }
            if ((instance.StartTime != null))
            {
                retVal.StartTime = new global::System.Nullable<System.DateTimeOffset>(instance.StartTime.Value);
            }
            if ((instance.StopTime != null))
            {
                retVal.StopTime = new global::System.Nullable<System.DateTimeOffset>(instance.StopTime.Value);
            }
            if ((instance.ReasonConceptKey != null))
            {
                retVal.ReasonConceptKey = new global::System.Nullable<System.Guid>(instance.ReasonConceptKey.Value);
            }
            if ((instance.ObsoletionReasonKey != null))
            {
                retVal.ObsoletionReasonKey = new global::System.Nullable<System.Guid>(instance.ObsoletionReasonKey.Value);
            }
            retVal.StatusConceptKey = new global::System.Nullable<System.Guid>(instance.StatusConceptKey);
            retVal.TypeConceptKey = new global::System.Nullable<System.Guid>(instance.TypeConceptKey);
            retVal.VersionKey = new global::System.Nullable<System.Guid>(instance.VersionKey);
            retVal.Key = new global::System.Nullable<System.Guid>(instance.Key);
            if ((instance.GeoTagKey != null))
            {
                retVal.GeoTagKey = new global::System.Nullable<System.Guid>(instance.GeoTagKey.Value);
            }
            // Renamed back: VersionSequenceId feeds VersionSequence.
            if ((instance.VersionSequenceId != null))
            {
                retVal.VersionSequence = new global::System.Nullable<long>(instance.VersionSequenceId.Value);
            }
            // Renamed back: ReplacesVersionKey feeds PreviousVersionKey.
            if ((instance.ReplacesVersionKey != null))
            {
                retVal.PreviousVersionKey = new global::System.Nullable<System.Guid>(instance.ReplacesVersionKey.Value);
            }
            retVal.IsHeadVersion = instance.IsHeadVersion;
            retVal.CreatedByKey = new global::System.Nullable<System.Guid>(instance.CreatedByKey);
            if ((instance.ObsoletedByKey != null))
            {
                retVal.ObsoletedByKey = new global::System.Nullable<System.Guid>(instance.ObsoletedByKey.Value);
            }
            retVal.CreationTime = instance.CreationTime;
            if ((instance.ObsoletionTime != null))
            {
                retVal.ObsoletionTime = new global::System.Nullable<System.DateTimeOffset>(instance.ObsoletionTime.Value);
            }
            return retVal;
        }
        
        /// <summary>
        /// Fills the observation row. ParentKey again comes from VersionKey, the same link the
        /// boolean row uses, so both rows point at the same act version.
        /// </summary>
        DbObservation IModelMapper<BooleanObservation, DbObservation>.MapToTarget(BooleanObservation instance)
        {
            if ((instance == null))
            {
                return null;
            }
            DbObservation retVal = new DbObservation();
            if ((instance.VersionKey != null))
            {
                retVal.ParentKey = instance.VersionKey.Value;
            }
            // InterpretationConceptKey is assigned only when present; when absent, the column
            // keeps the new row's default.
            if ((instance.InterpretationConceptKey != null))
            {
                retVal.InterpretationConceptKey = instance.InterpretationConceptKey.Value;
            }
            // ValueType is copied as-is in both directions, without a presence check.
            retVal.ValueType = instance.ValueType;
            return retVal;
        }
        
        /// <summary>
        /// Reverse of the observation mapping: VersionKey and InterpretationConceptKey are always
        /// wrapped, so both come back non-null, and no other domain field is set.
        /// </summary>
        BooleanObservation IModelMapper<BooleanObservation, DbObservation>.MapToSource(DbObservation instance)
        {
            if ((instance == null))
            {
                return null;
            }
            BooleanObservation retVal = new BooleanObservation();
            retVal.VersionKey = new global::System.Nullable<System.Guid>(instance.ParentKey);
            retVal.InterpretationConceptKey = new global::System.Nullable<System.Guid>(instance.InterpretationConceptKey);
            retVal.ValueType = instance.ValueType;
            return retVal;
        }
    }
}
