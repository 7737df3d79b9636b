/*
 * Converts a TextObservation business object to and from three persistence rows: DbActVersion,
 * DbObservation and DbTextObservation. The non-generic object methods and the public typed
 * overloads reach only the DbTextObservation pair. The DbActVersion and DbObservation pairs are
 * explicit interface implementations, so a caller must cast the mapper to
 * IModelMapper<TextObservation, DbActVersion> or IModelMapper<TextObservation, DbObservation> to
 * use them. Both DbObservation and DbTextObservation put the model's VersionKey in their
 * ParentKey, which is the same value DbActVersion stores as its VersionKey. Every reverse mapping
 * fills only the fields its own row holds and leaves the rest of the new TextObservation at its
 * defaults.
 */
using System;
using TormeRo.Core.Model.Acts;
using TormeRo.Core.Model.Map.Builder;
using TormeRo.Persistence.Data.Model.Acts;
namespace TormeRo.Persistence.Data.ModelMap
{
    /// <summary>
    /// Represents a model mapper between model <see cref="TextObservation"/> and <see cref="DbTextObservation"/>
    /// </summary>
    public sealed class TextObservationToDbTextObservationModelMapper : IModelMapper, IModelMapper<TextObservation, DbTextObservation>, IModelMapper<TextObservation, DbActVersion>, IModelMapper<TextObservation, DbObservation>
    {

        TormeRo.Core.Model.Map.ModelMapper m_mapper = null;

        /// <summary>
        /// Creates the specified 
        /// </summary>
        public TextObservationToDbTextObservationModelMapper(TormeRo.Core.Model.Map.ModelMapper mapper)
        {
            this.m_mapper = mapper;
        }
        #region IModelMapper implementation

        /// <summary>
        /// Get the source type
        /// </summary>
        public Type SourceType { get { return typeof(TextObservation); } }

        /// <summary>
        /// Gets the target type
        /// </summary>
        public Type TargetType { get { return typeof(DbTextObservation); } }

        /// <summary>
        /// Map <see cref="DbTextObservation"/> to <see cref="TextObservation"/>
        /// </summary>
        public object MapToSource(object o)
        {
            // Null throws here, unlike the typed overloads, which return null for it; a wrong type
            // fails the cast below and is rethrown as ArgumentException with the cast error
            // inside.
            if (o == null)
                throw new ArgumentNullException(nameof(o));
            DbTextObservation instance;
            try
            {
                instance = (DbTextObservation)o;
            }
            catch (Exception e)
            {
                throw new ArgumentException($"Expected instance of {typeof(DbTextObservation)}", "instance", e);
            }
            // This resolves to the public DbTextObservation overload, so the DbActVersion and
            // DbObservation mappings are never reached from the untyped path.
            return this.MapToSource(instance);
        }

        /// <summary>
        /// Map <see cref="TextObservation"/> to <see cref="DbTextObservation"/>
        /// </summary>
        public object MapToTarget(object o)
        {
            if (o == null)
                throw new ArgumentNullException(nameof(o));
            TextObservation instance;
            try
            {
                instance = (TextObservation)o;
            }
            catch (Exception e)
            {
                throw new ArgumentException($"Expected instance of {typeof(TextObservation)}", "instance", e);
            }
            // This also lands on the public overload that returns DbTextObservation, so untyped
            // callers get only the text value row.
            return this.MapToTarget(instance);
        }
        #endregion

        /// <summary>
        /// Map <see cref="TextObservation"/> to <see cref="DbTextObservation"/>
        /// </summary>
        public DbTextObservation MapToTarget(TextObservation instance)
        {
            if (instance == null)
                return null;
            var retVal = new DbTextObservation();
            // Only the text value and the parent link are written, so a TextObservation with no
            // VersionKey yields a row whose ParentKey keeps the value a new DbTextObservation
            // starts with.
            retVal.Value = instance.Value;
            if (instance.VersionKey.HasValue)
            {
                retVal.ParentKey = instance.VersionKey.Value;
            }
            return retVal;
        }

        /// <summary>
        /// Map <see cref="DbTextObservation"/> to <see cref="TextObservation"/>
        /// </summary>
        public TextObservation MapToSource(DbTextObservation instance)
        {
            if (instance == null)
                return null;
            var retVal = new TextObservation();
            retVal.Value = instance.Value;
            // ParentKey is assigned to VersionKey as it is, so the result's Key and every
            // act-version field stay unset.
            retVal.VersionKey = instance.ParentKey;
            return retVal;
        }

        /// <summary>
        /// Map <see cref="TextObservation"/> to <see cref="DbActVersion"/>
        /// </summary>
        DbActVersion IModelMapper<TextObservation, DbActVersion>.MapToTarget(TextObservation instance)
        {
            // This writes the act-level part of the observation: each optional key or time is
            // copied only when set, while IsNegated, IsHeadVersion and CreationTime are copied
            // unconditionally.
            if (instance == null)
                return null;
            var retVal = new DbActVersion();
            if (instance.TemplateKey.HasValue)
            {
                retVal.TemplateKey = instance.TemplateKey.Value;
            }
            if (instance.ClassConceptKey.HasValue)
            {
                retVal.ClassConceptKey = instance.ClassConceptKey.Value;
            }
            if (instance.MoodConceptKey.HasValue)
            {
                retVal.MoodConceptKey = instance.MoodConceptKey.Value;
            }
            retVal.IsNegated = instance.IsNegated;
            if (instance.ActTime.HasValue)
            {
                retVal.ActTime = instance.ActTime.Value;
            }
            if (instance.StartTime.HasValue)
            {
                retVal.StartTime = instance.StartTime.Value;
            }
            if (instance.StopTime.HasValue)
            {
                retVal.StopTime = instance.StopTime.Value;
            }
            if (instance.ReasonConceptKey.HasValue)
            {
                retVal.ReasonConceptKey = instance.ReasonConceptKey.Value;
            }
            if (instance.ObsoletionReasonKey.HasValue)
            {
                retVal.ObsoletionReasonKey = instance.ObsoletionReasonKey.Value;
            }
            if (instance.StatusConceptKey.HasValue)
            {
                retVal.StatusConceptKey = instance.StatusConceptKey.Value;
            }
            if (instance.TypeConceptKey.HasValue)
            {
                retVal.TypeConceptKey = instance.TypeConceptKey.Value;
            }
            if (instance.VersionKey.HasValue)
            {
                retVal.VersionKey = instance.VersionKey.Value;
            }
            // The act's Key is written here as well, so this row carries both the act identity and
            // the version identity.
            if (instance.Key.HasValue)
            {
                retVal.Key = instance.Key.Value;
            }
            if (instance.GeoTagKey.HasValue)
            {
                retVal.GeoTagKey = instance.GeoTagKey.Value;
            }
            // Two properties change names on the way: VersionSequence becomes VersionSequenceId
            // and PreviousVersionKey becomes ReplacesVersionKey. For example, a model with
            // PreviousVersionKey set and VersionSequence unset produces a row with
            // ReplacesVersionKey set and VersionSequenceId left as a new row starts.
            if (instance.VersionSequence.HasValue)
            {
                retVal.VersionSequenceId = instance.VersionSequence.Value;
            }
            if (instance.PreviousVersionKey.HasValue)
            {
                retVal.ReplacesVersionKey = instance.PreviousVersionKey.Value;
            }
            retVal.IsHeadVersion = instance.IsHeadVersion;
            if (instance.CreatedByKey.HasValue)
            {
                retVal.CreatedByKey = instance.CreatedByKey.Value;
            }
            if (instance.ObsoletedByKey.HasValue)
            {
                retVal.ObsoletedByKey = instance.ObsoletedByKey.Value;
            }
            retVal.CreationTime = instance.CreationTime;
            if (instance.ObsoletionTime.HasValue)
            {
                retVal.ObsoletionTime = instance.ObsoletionTime.Value;
            }
            return retVal;
        }

        /// <summary>
        /// Map <see cref="DbActVersion"/> to <see cref="TextObservation"/>
        /// </summary>
        TextObservation IModelMapper<TextObservation, DbActVersion>.MapToSource(DbActVersion instance)
        {
            // This reverses the act-version mapping; Value, InterpretationConceptKey and ValueType
            // are not on this row, so they stay at the TextObservation defaults.
            if (instance == null)
                return null;
            var retVal = new TextObservation();
            if (instance.TemplateKey.HasValue)
            {
                retVal.TemplateKey = instance.TemplateKey.Value;
            }
            // These keys go across without HasValue checks, while the keys below that are read
            // through HasValue are copied only when the row holds a value.
            retVal.ClassConceptKey = instance.ClassConceptKey;
            retVal.MoodConceptKey = instance.MoodConceptKey;
            retVal.IsNegated = instance.IsNegated;
            if (instance.ActTime.HasValue)
            {
                retVal.ActTime = instance.ActTime.Value;
            }
            if (instance.StartTime.HasValue)
            {
                retVal.StartTime = instance.StartTime.Value;
            }
            if (instance.StopTime.HasValue)
            {
                retVal.StopTime = instance.StopTime.Value;
            }
            if (instance.ReasonConceptKey.HasValue)
            {
                retVal.ReasonConceptKey = instance.ReasonConceptKey.Value;
            }
            if (instance.ObsoletionReasonKey.HasValue)
            {
                retVal.ObsoletionReasonKey = instance.ObsoletionReasonKey.Value;
            }
            retVal.StatusConceptKey = instance.StatusConceptKey;
            retVal.TypeConceptKey = instance.TypeConceptKey;
            retVal.VersionKey = instance.VersionKey;
            retVal.Key = instance.Key;
            if (instance.GeoTagKey.HasValue)
            {
                retVal.GeoTagKey = instance.GeoTagKey.Value;
            }
            // The renames run the other way here: VersionSequenceId fills VersionSequence and
            // ReplacesVersionKey fills PreviousVersionKey.
            if (instance.VersionSequenceId.HasValue)
            {
                retVal.VersionSequence = instance.VersionSequenceId.Value;
            }
            if (instance.ReplacesVersionKey.HasValue)
            {
                retVal.PreviousVersionKey = instance.ReplacesVersionKey.Value;
            }
            retVal.IsHeadVersion = instance.IsHeadVersion;
            retVal.CreatedByKey = instance.CreatedByKey;
            if (instance.ObsoletedByKey.HasValue)
            {
                retVal.ObsoletedByKey = instance.ObsoletedByKey.Value;
            }
            retVal.CreationTime = instance.CreationTime;
            if (instance.ObsoletionTime.HasValue)
            {
                retVal.ObsoletionTime = instance.ObsoletionTime.Value;
            }
            return retVal;
        }

        #region IModelMapper implementation

        /// <summary>
        /// Map TextObservation to DbObservation
        /// </summary>
        DbObservation IModelMapper<TextObservation, DbObservation>.MapToTarget(TextObservation instance)
        {
            // This writes the observation-level fields; ParentKey takes the model's VersionKey,
            // the same value the DbActVersion mapping writes as VersionKey, so the two rows line
            // up.
            if (instance == null)
                return null;
            var retVal = new DbObservation();
            if (instance.VersionKey.HasValue)
            {
                retVal.ParentKey = instance.VersionKey.Value;
            }
            if (instance.InterpretationConceptKey.HasValue)
            {
                retVal.InterpretationConceptKey = instance.InterpretationConceptKey.Value;
            }
            // ValueType is taken from the model unchanged, so the row records whatever value type
            // the TextObservation reports.
            retVal.ValueType = instance.ValueType;
            return retVal;
        }

        /// <summary>
        /// Map DbObservation to TextObservation
        /// </summary>
        TextObservation IModelMapper<TextObservation, DbObservation>.MapToSource(DbObservation instance)
        {
            if (instance == null)
                return null;
            var retVal = new TextObservation();
            // Only the three observation fields are restored; Value is held on the
            // DbTextObservation row and the act fields on DbActVersion, so neither is set here.
            retVal.VersionKey = instance.ParentKey;
            retVal.InterpretationConceptKey = instance.InterpretationConceptKey;
            retVal.ValueType = instance.ValueType;
            return retVal;
        }

        #endregion

    }
}
