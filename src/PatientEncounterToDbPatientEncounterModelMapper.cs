/*
 * Converts a patient encounter model to and from two persistence shapes: a DbPatientEncounter row
 * holding the encounter-specific keys, and a DbActVersion row holding the version and act metadata
 * shared by acts. The untyped object methods check and cast their argument, then hand it to the
 * strongly typed overloads. The DbActVersion conversions are explicit interface implementations,
 * so they run only through an IModelMapper<PatientEncounter, DbActVersion> reference. Each typed
 * conversion builds a new object filled from one row, so the encounter and act-version halves
 * arrive as separate, partly filled PatientEncounter objects.
 */
using TormeRo.Core.Model.Acts;
using TormeRo.Core.Model.Map;
using TormeRo.Core.Model.Map.Builder;
using TormeRo.Persistence.Data.Model;
using TormeRo.Persistence.Data.Model.Acts;
using System;

namespace TormeRo.Persistence.Data.ModelMap
{
    /// <summary>
    /// Patient encounter to DbPatientEncounter model map.
    /// </summary>
    public sealed class PatientEncounterToDbPatientEncounterModelMapper : IModelMapper, IModelMapper<PatientEncounter, DbPatientEncounter>, IModelMapper<PatientEncounter, DbActVersion>
    {
        private ModelMapper m_mapper;

        public PatientEncounterToDbPatientEncounterModelMapper(ModelMapper mapper)
        {
            this.m_mapper = mapper;
        }

        /// <summary>
        /// SourceType and TargetType report only the PatientEncounter/DbPatientEncounter pair, so
        /// callers that go through the non-generic IModelMapper reach that pair and never the
        /// DbActVersion conversion.
        /// </summary>
        public Type SourceType => typeof(PatientEncounter);

        public Type TargetType => typeof(DbPatientEncounter);

        /// <summary>
        /// Unlike the typed overloads, which return null for null, this throws on null; a wrong
        /// type raises InvalidCastException from the cast, which is rethrown as an
        /// ArgumentException naming "instance" with the cast failure kept as the inner exception.
        /// </summary>
        public object MapToSource(object o)
        {
            if (o == null) throw new ArgumentNullException(nameof(o));
            DbPatientEncounter source;
            try
            {
                source = (DbPatientEncounter)o;
            }
            catch (Exception e)
            {
                throw new ArgumentException($"Expected instance of {typeof(DbPatientEncounter)}", "instance", e);
            }
            // Because source is statically DbPatientEncounter, overload resolution picks the
            // public typed MapToSource, not this method again and not the explicitly implemented
            // DbActVersion overload.
            return this.MapToSource(source);
        }

        /// <summary>
        /// Same guard-and-cast pattern as MapToSource(object), in the model-to-row direction.
        /// </summary>
        public object MapToTarget(object o)
        {
            if (o == null) throw new ArgumentNullException(nameof(o));
            PatientEncounter target;
            try
            {
                target = (PatientEncounter)o;
            }
            catch (Exception e)
            {
                throw new ArgumentException($"Expected instance of {typeof(PatientEncounter)}", "instance", e);
            }
            return this.MapToTarget(target);
        }

        /// <summary>
        /// Fills only the three encounter columns; act-level data such as times, status and version
        /// metadata go through the DbActVersion conversion instead.
        /// </summary>
        public DbPatientEncounter MapToTarget(PatientEncounter instance)
        {
            if (instance == null) return null;
            var retVal = new DbPatientEncounter();
            // ParentKey ties the encounter row to its act version by reusing the model's
            // VersionKey; with no version key, ParentKey keeps the new row's default value.
            if (instance.VersionKey.HasValue)
            {
                retVal.ParentKey = instance.VersionKey.Value;
            }

            // Optional keys are copied only when present, so a missing key leaves the row's
            // default rather than failing on .Value.
            if (instance.DischargeDispositionKey != null)
            {
                retVal.DischargeDispositionKey = instance.DischargeDispositionKey.Value;
            }

            if (instance.AdmissionSourceTypeKey != null)
            {
                retVal.AdmissionSourceTypeKey = instance.AdmissionSourceTypeKey.Value;
            }
            return retVal;
        }

        /// <summary>
        /// Returns a new PatientEncounter carrying only VersionKey and the two encounter keys;
        /// ParentKey is read back as VersionKey, mirroring MapToTarget.
        /// </summary>
        public PatientEncounter MapToSource(DbPatientEncounter instance)
        {
            if (instance == null) return null;
            var retVal = new PatientEncounter()
            {
                VersionKey = instance.ParentKey,
                DischargeDispositionKey = instance.DischargeDispositionKey,
                AdmissionSourceTypeKey = instance.AdmissionSourceTypeKey
            };
            return retVal;
        }

        /// <summary>
        /// Copies act and version metadata into a new DbActVersion; each nullable model value is
        /// written only when it has a value, and anything absent keeps the row's default.
        /// </summary>
        DbActVersion IModelMapper<PatientEncounter, DbActVersion>.MapToTarget(PatientEncounter instance)
        {
            if (instance == null) return null;
            var retVal = new DbActVersion();
            if (instance.TemplateKey != null)
            {
                retVal.TemplateKey = instance.TemplateKey.Value;
            }

            if (instance.ClassConceptKey != null)
            {
                retVal.ClassConceptKey = instance.ClassConceptKey.Value;
            }

            if (instance.MoodConceptKey != null)
            {
                retVal.MoodConceptKey = instance.MoodConceptKey.Value;
            }

            // IsNegated, IsHeadVersion and CreationTime are copied with no presence check, so
            // whatever the model holds, including its default, is stored.
            retVal.IsNegated = instance.IsNegated;

            if (instance.ActTime != null)
            {
                retVal.ActTime = instance.ActTime.Value;
            }

            if (instance.StartTime != null)
            {
                retVal.StartTime = instance.StartTime.Value;
            }

            if (instance.StopTime != null)
            {
                retVal.StopTime = instance.StopTime.Value;
            }

            if (instance.ReasonConceptKey != null)
            {
                retVal.ReasonConceptKey = instance.ReasonConceptKey.Value;
            }

            if (instance.ObsoletionReasonKey != null)
            {
                retVal.ObsoletionReasonKey = instance.ObsoletionReasonKey.Value;
            }

            if (instance.StatusConceptKey != null)
            {
                retVal.StatusConceptKey = instance.StatusConceptKey.Value;
            }

            if (instance.TypeConceptKey != null)
            {
                retVal.TypeConceptKey = instance.TypeConceptKey.Value;
            }

            if (instance.VersionKey != null)
            {
                retVal.VersionKey = instance.VersionKey.Value;
            }

            if (instance.Key != null)
            {
                retVal.Key = instance.Key.Value;
            }

            if (instance.GeoTagKey != null)
            {
                retVal.GeoTagKey = instance.GeoTagKey.Value;
            }

            // Two fields change name between the shapes: VersionSequence becomes VersionSequenceId
            // and PreviousVersionKey becomes ReplacesVersionKey; the reverse conversion renames
            // them back, and both must stay in step for a round trip to keep them.
            if (instance.VersionSequence != null)
            {
                retVal.VersionSequenceId = instance.VersionSequence.Value;
            }

            if (instance.PreviousVersionKey != null)
            {
                retVal.ReplacesVersionKey = instance.PreviousVersionKey.Value;
            }

            retVal.IsHeadVersion = instance.IsHeadVersion;

            if (instance.CreatedByKey != null)
            {
                retVal.CreatedByKey = instance.CreatedByKey.Value;
            }

            if (instance.ObsoletedByKey != null)
            {
                retVal.ObsoletedByKey = instance.ObsoletedByKey.Value;
            }

            retVal.CreationTime = instance.CreationTime;

            if (instance.ObsoletionTime != null)
            {
                retVal.ObsoletionTime = instance.ObsoletionTime.Value;
            }
            return retVal;
        }

        /// <summary>
        /// Builds a new PatientEncounter from act-level columns only; the discharge and admission
        /// keys come from MapToSource(DbPatientEncounter).
        /// </summary>
        PatientEncounter IModelMapper<PatientEncounter, DbActVersion>.MapToSource(DbActVersion instance)
        {
            if (instance == null) return null;
            var retVal = new PatientEncounter();
            if (instance.TemplateKey != null)
            {
                retVal.TemplateKey = instance.TemplateKey.Value;
            }

            // These keys are assigned directly, with no presence check, unlike the guarded fields
            // around them; the same holds for status, type, version, key and creator below.
            retVal.ClassConceptKey = instance.ClassConceptKey;
            retVal.MoodConceptKey = instance.MoodConceptKey;
            retVal.IsNegated = instance.IsNegated;
            if (instance.ActTime != null)
            {
                retVal.ActTime = instance.ActTime.Value;
            }

            if (instance.StartTime != null)
            {
                retVal.StartTime = instance.StartTime.Value;
            }

            if (instance.StopTime != null)
            {
                retVal.StopTime = instance.StopTime.Value;
            }

            if (instance.ReasonConceptKey != null)
            {
                retVal.ReasonConceptKey = instance.ReasonConceptKey.Value;
            }

            if (instance.ObsoletionReasonKey != null)
            {
                retVal.ObsoletionReasonKey = instance.ObsoletionReasonKey.Value;
            }

            retVal.StatusConceptKey = instance.StatusConceptKey;
            retVal.TypeConceptKey = instance.TypeConceptKey;
            retVal.VersionKey = instance.VersionKey;
            retVal.Key = instance.Key;
            if (instance.GeoTagKey != null)
            {
                retVal.GeoTagKey = instance.GeoTagKey.Value;
            }

            if (instance.VersionSequenceId != null)
            {
                retVal.VersionSequence = instance.VersionSequenceId.Value;
            }

            if (instance.ReplacesVersionKey != null)
            {
                retVal.PreviousVersionKey = instance.ReplacesVersionKey.Value;
            }

            retVal.IsHeadVersion = instance.IsHeadVersion;
            retVal.CreatedByKey = instance.CreatedByKey;
            if (instance.ObsoletedByKey != null)
            {
                retVal.ObsoletedByKey = instance.ObsoletedByKey.Value;
            }

            retVal.CreationTime = instance.CreationTime;

            if (instance.ObsoletionTime != null)
            {
                retVal.ObsoletionTime = instance.ObsoletionTime.Value;
            }

            return retVal;
        }
    }
}
