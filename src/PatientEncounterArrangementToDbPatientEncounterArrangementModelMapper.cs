/*
 * Converts a PatientEncounterArrangement to and from its DbPatientEncounterArrangement row, field
 * by field. The object overloads reject null and cast the argument, then pass it to the typed
 * overloads. A wrong type becomes an ArgumentException that wraps the cast error. The forward
 * mapping copies nullable values only when present. The reverse mapping fills a new arrangement
 * from the row.
 */
using System;

using TormeRo.Core.Model.Map;
using TormeRo.Core.Model.Acts;
using TormeRo.Core.Model;
using TormeRo.Persistence.Data.Model.Acts;
using TormeRo.Core.Model.Map.Builder;

namespace TormeRo.Persistence.Data.ModelMap
{
    public sealed class PatientEncounterArrangementToDbPatientEncounterArrangementModelMapper : IModelMapper, IModelMapper<PatientEncounterArrangement, DbPatientEncounterArrangement>
    {
        private ModelMapper m_mapper;

        public PatientEncounterArrangementToDbPatientEncounterArrangementModelMapper(ModelMapper mapper) 
        {
			m_mapper = mapper;
        }
        public Type SourceType => typeof(PatientEncounterArrangement);

        public Type TargetType => typeof(DbPatientEncounterArrangement);

        public object MapToSource(object o)
        {
			if(o == null)
			{
				throw new ArgumentNullException(nameof(o));
			}
			DbPatientEncounterArrangement instance;
			try{
				instance = (DbPatientEncounterArrangement) o;
			}
			catch(Exception ex)
			{
				throw new ArgumentException($"Expected instance of {typeof(DbPatientEncounterArrangement)}", nameof (instance), ex);
			}
			return this.MapToSource(instance);
        }

        public object MapToTarget(object o)
        {
			if(o == null)
			{
				throw new ArgumentNullException(nameof(o));
			}
			PatientEncounterArrangement instance;
			try{
				instance = (PatientEncounterArrangement) o;
			}
			catch(Exception ex)
			{
				throw new ArgumentException($"Expected instance of {typeof(PatientEncounterArrangement)}", nameof (instance), ex);
			}
			return this.MapToTarget(instance);
        }

        /// <summary>
        /// Returns null for null input rather than throwing. Any absent value leaves the row at its
        /// default. For example, an arrangement with only Key and StartTime set yields a row with
        /// just those two properties filled.
        /// </summary>
        public DbPatientEncounterArrangement MapToTarget(PatientEncounterArrangement instance)
        {
			if(instance == null)
				return null;
                        DbPatientEncounterArrangement retVal = new DbPatientEncounterArrangement();
            if(instance.Key.HasValue)
            {
                retVal.Key = instance.Key.Value;
            }
            if(instance.ArrangementTypeKey.HasValue)
            {
                retVal.ArrangementTypeKey = instance.ArrangementTypeKey.Value;
            }
            if(instance.StartTime.HasValue)
            {
                retVal.StartTime = instance.StartTime.Value;
            }
            if(instance.StopTime.HasValue)
            {
                retVal.StopTime = instance.StopTime.Value;
            }
            // The arrangement's SourceEntityKey is stored under the row's SourceKey name.
            if(instance.SourceEntityKey.HasValue)
            {
                retVal.SourceKey = instance.SourceEntityKey.Value;
            }
            if(instance.EffectiveVersionSequenceId.HasValue)
            {
                retVal.EffectiveVersionSequenceId = instance.EffectiveVersionSequenceId.Value;
            }
            if(instance.ObsoleteVersionSequenceId.HasValue)
            {
                retVal.ObsoleteVersionSequenceId = instance.ObsoleteVersionSequenceId.Value;
            }

			return retVal;
        }

        /// <summary>
        /// Reverses the mapping above and returns null for a null row, unlike the object overload.
        /// </summary>
        public PatientEncounterArrangement MapToSource(DbPatientEncounterArrangement instance)
        {
			if(instance == null)
				return null;
                        PatientEncounterArrangement retVal = new PatientEncounterArrangement();
            retVal.Key = instance.Key;
            retVal.ArrangementTypeKey = instance.ArrangementTypeKey;
            // StartTime, StopTime and ObsoleteVersionSequenceId are checked for null and copied
            // only when set. The other row values, including SourceKey going back into
            // SourceEntityKey, are assigned directly.
            if(instance.StartTime != null)
                retVal.StartTime = instance.StartTime.Value;
            if(instance.StopTime != null)
                retVal.StopTime = instance.StopTime.Value;
            retVal.SourceEntityKey = instance.SourceKey;
            retVal.EffectiveVersionSequenceId = instance.EffectiveVersionSequenceId;
            if(instance.ObsoleteVersionSequenceId != null)
                retVal.ObsoleteVersionSequenceId = instance.ObsoleteVersionSequenceId.Value;

			return retVal;
        }

    }
}
