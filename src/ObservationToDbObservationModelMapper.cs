/*
 * Converts an Observation to and from two persistence rows: a DbObservation with the
 * observation-specific columns and a DbActVersion with the act-version columns. The object
 * overloads check and cast their argument, then pass it to the typed overloads. Because the
 * DbActVersion pair is implemented explicitly, the object overloads and the public typed overloads
 * only reach the DbObservation mapping. The DbActVersion mapping runs only through an
 * IModelMapper<Observation, DbActVersion> reference. Forward mappings copy a nullable value only
 * when it has one, so a missing value leaves the row property at its default.
 */
using System;

using TormeRo.Core.Model.Map;
using TormeRo.Core.Model.Acts;
using TormeRo.Core.Model;
using TormeRo.Persistence.Data.Model.Acts;
using TormeRo.Core.Model.Map.Builder;

namespace TormeRo.Persistence.Data.ModelMap
{
    /// <summary>
    /// SourceType and TargetType name only the Observation/DbObservation pair, even though the
    /// class also maps to DbActVersion.
    /// </summary>
    public sealed class ObservationToDbObservationModelMapper : IModelMapper, IModelMapper<Observation, DbObservation>, IModelMapper<Observation, DbActVersion>
    {
        private ModelMapper m_mapper;

        public ObservationToDbObservationModelMapper(ModelMapper mapper) 
        {
			m_mapper = mapper;
        }
        public Type SourceType => typeof(Observation);

        public Type TargetType => typeof(DbObservation);

        /// <summary>
        /// A null argument throws here, while the typed overload returns null for null input.
        /// </summary>
        public object MapToSource(object o)
        {
			if(o == null)
			{
				throw new ArgumentNullException(nameof(o));
			}
			DbObservation instance;
			try{
				instance = (DbObservation) o;
			}
			catch(Exception ex)
			{
				// A failed cast, such as a DbActVersion passed in, is rethrown as
				// ArgumentException naming "instance", with the cast error kept as the inner
				// exception.
				throw new ArgumentException($"Expected instance of {typeof(DbObservation)}", nameof (instance), ex);
			}
			return this.MapToSource(instance);
        }

        public object MapToTarget(object o)
        {
			if(o == null)
			{
				throw new ArgumentNullException(nameof(o));
			}
			Observation instance;
			try{
				instance = (Observation) o;
			}
			catch(Exception ex)
			{
				throw new ArgumentException($"Expected instance of {typeof(Observation)}", nameof (instance), ex);
			}
			return this.MapToTarget(instance);
        }

        /// <summary>
        /// The observation's VersionKey becomes ParentKey, which ties this row to the act-version
        /// row, where the DbActVersion mapping stores the same value as VersionKey.
        /// </summary>
        public DbObservation MapToTarget(Observation instance)
        {
			if(instance == null)
				return null;
                        DbObservation retVal = new DbObservation();
            // Absent keys are skipped. For example, an Observation with VersionKey set and
            // InterpretationConceptKey null yields a row with ParentKey filled and
            // InterpretationConceptKey left at its default.
            if(instance.VersionKey.HasValue)
            {
                retVal.ParentKey = instance.VersionKey.Value;
            }
            if(instance.InterpretationConceptKey.HasValue)
            {
                retVal.InterpretationConceptKey = instance.InterpretationConceptKey.Value;
            }
            retVal.ValueType = instance.ValueType;

			return retVal;
        }

        /// <summary>
        /// Reverses the mapping above by putting ParentKey back into VersionKey. No act-version
        /// fields are set, so they stay as a new Observation has them.
        /// </summary>
        public Observation MapToSource(DbObservation instance)
        {
			if(instance == null)
				return null;
                        Observation retVal = new Observation();
            retVal.VersionKey = instance.ParentKey;
            retVal.InterpretationConceptKey = instance.InterpretationConceptKey;
            retVal.ValueType = instance.ValueType;

			return retVal;
        }

        /// <summary>
        /// Copies the act-version columns and again skips nullable values that are absent.
        /// </summary>
        DbActVersion IModelMapper<Observation, DbActVersion>.MapToTarget(Observation instance)
        {
			if(instance == null)
				return null;
                        DbActVersion retVal = new DbActVersion();
            if(instance.TemplateKey.HasValue)
            {
                retVal.TemplateKey = instance.TemplateKey.Value;
            }
            if(instance.ClassConceptKey.HasValue)
            {
                retVal.ClassConceptKey = instance.ClassConceptKey.Value;
            }
            if(instance.MoodConceptKey.HasValue)
            {
                retVal.MoodConceptKey = instance.MoodConceptKey.Value;
            }
            retVal.IsNegated = instance.IsNegated;
            if(instance.ActTime.HasValue)
            {
                retVal.ActTime = instance.ActTime.Value;
            }
            if(instance.StartTime.HasValue)
            {
                retVal.StartTime = instance.StartTime.Value;
            }
            if(instance.StopTime.HasValue)
            {
                retVal.StopTime = instance.StopTime.Value;
            }
            if(instance.ReasonConceptKey.HasValue)
            {
                retVal.ReasonConceptKey = instance.ReasonConceptKey.Value;
            }
            if(instance.ObsoletionReasonKey.HasValue)
            {
                retVal.ObsoletionReasonKey = instance.ObsoletionReasonKey.Value;
            }
            if(instance.StatusConceptKey.HasValue)
            {
                retVal.StatusConceptKey = instance.StatusConceptKey.Value;
            }
            if(instance.TypeConceptKey.HasValue)
            {
                retVal.TypeConceptKey = instance.TypeConceptKey.Value;
            }
            if(instance.VersionKey.HasValue)
            {
                retVal.VersionKey = instance.VersionKey.Value;
            }
            if(instance.Key.HasValue)
            {
                retVal.Key = instance.Key.Value;
            }
            if(instance.GeoTagKey.HasValue)
            {
                retVal.GeoTagKey = instance.GeoTagKey.Value;
            }
            // Names differ between the models: VersionSequence goes to VersionSequenceId, and
            // PreviousVersionKey goes to ReplacesVersionKey.
            if(instance.VersionSequence.HasValue)
            {
                retVal.VersionSequenceId = instance.VersionSequence.Value;
            }
            if(instance.PreviousVersionKey.HasValue)
            {
                retVal.ReplacesVersionKey = instance.PreviousVersionKey.Value;
            }
            retVal.IsHeadVersion = instance.IsHeadVersion;
            if(instance.CreatedByKey.HasValue)
            {
                retVal.CreatedByKey = instance.CreatedByKey.Value;
            }
            if(instance.ObsoletedByKey.HasValue)
            {
                retVal.ObsoletedByKey = instance.ObsoletedByKey.Value;
            }
            // IsNegated, IsHeadVersion and CreationTime are copied with no HasValue check.
            retVal.CreationTime = instance.CreationTime;
            if(instance.ObsoletionTime.HasValue)
            {
                retVal.ObsoletionTime = instance.ObsoletionTime.Value;
            }

			return retVal;
        }

        /// <summary>
        /// Builds an Observation from the act-version row alone, so InterpretationConceptKey and
        /// ValueType are filled only by the DbObservation mapping.
        /// </summary>
        Observation IModelMapper<Observation, DbActVersion>.MapToSource(DbActVersion instance)
        {
			if(instance == null)
				return null;
                        Observation retVal = new Observation();
            // Row values tested against null are copied only when set, and the rest are assigned
            // directly.
            if(instance.TemplateKey != null)
                retVal.TemplateKey = instance.TemplateKey.Value;
            retVal.ClassConceptKey = instance.ClassConceptKey;
            retVal.MoodConceptKey = instance.MoodConceptKey;
            retVal.IsNegated = instance.IsNegated;
            if(instance.ActTime != null)
                retVal.ActTime = instance.ActTime.Value;
            if(instance.StartTime != null)
                retVal.StartTime = instance.StartTime.Value;
            if(instance.StopTime != null)
                retVal.StopTime = instance.StopTime.Value;
            if(instance.ReasonConceptKey != null)
                retVal.ReasonConceptKey = instance.ReasonConceptKey.Value;
            if(instance.ObsoletionReasonKey != null)
                retVal.ObsoletionReasonKey = instance.ObsoletionReasonKey.Value;
            retVal.StatusConceptKey = instance.StatusConceptKey;
            retVal.TypeConceptKey = instance.TypeConceptKey;
            retVal.VersionKey = instance.VersionKey;
            retVal.Key = instance.Key;
            if(instance.GeoTagKey != null)
                retVal.GeoTagKey = instance.GeoTagKey.Value;
            // The renames run in reverse here: VersionSequenceId returns to VersionSequence, and
            // ReplacesVersionKey returns to PreviousVersionKey.
            if(instance.VersionSequenceId != null)
                retVal.VersionSequence = instance.VersionSequenceId.Value;
            if(instance.ReplacesVersionKey != null)
                retVal.PreviousVersionKey = instance.ReplacesVersionKey.Value;
            retVal.IsHeadVersion = instance.IsHeadVersion;
            retVal.CreatedByKey = instance.CreatedByKey;
            if(instance.ObsoletedByKey != null)
                retVal.ObsoletedByKey = instance.ObsoletedByKey.Value;
            retVal.CreationTime = instance.CreationTime;
            if(instance.ObsoletionTime != null)
                retVal.ObsoletionTime = instance.ObsoletionTime.Value;

			return retVal;
        }

    }
}
