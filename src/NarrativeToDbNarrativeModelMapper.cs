using TormeRo.Core.Model.Acts;
using TormeRo.Core.Model.Map;
using TormeRo.Core.Model.Map.Builder;
using TormeRo.Persistence.Data.Model.Acts;
using System;

namespace TormeRo.Persistence.Data.ModelMap
{
    /// <summary>
    /// Represents a mapper which is able ot map between the two
    /// </summary>
    public sealed class NarrativeToDbNarrativeModelMapper : IModelMapper<Narrative, DbNarrative>, IModelMapper<Narrative, DbActVersion>
    {

        private ModelMapper m_mapper;

        /// <summary>
        /// Narrative to narrative
        /// </summary>
        public NarrativeToDbNarrativeModelMapper(ModelMapper mapper)
        {
            this.m_mapper = mapper;
        }

        /// <summary>
        /// Gets the source type
        /// </summary>
        public Type SourceType => typeof(Narrative);

        /// <summary>
        /// Gets the target type
        /// </summary>
        public Type TargetType => typeof(DbNarrative);

        /// <summary>
        /// Map to source
        /// </summary>
        public object MapToSource(object o)
        {
            // The object overloads reject null, while the typed overloads map null to null.
            if (o == null)
            {
                throw new ArgumentNullException(nameof(o));
            }

            DbNarrative instance;
            try
            {
                // A wrong runtime type raises InvalidCastException here, which is rethrown as
                // ArgumentException with the cast failure as inner exception.
                instance = (DbNarrative)o;
            }
            catch (Exception e)
            {
                throw new ArgumentException(String.Format("Expected instance of {0}", typeof(DbNarrative)), nameof(instance), e);
            }

            // The static type of instance is DbNarrative, so this binds to the typed overload and
            // does not recurse into this method.
            return this.MapToSource(instance);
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

            Narrative instance;
            try
            {
                instance = (Narrative)o;
            }
            catch (Exception e)
            {
                throw new ArgumentException(String.Format("Expected instance of {0}", typeof(Narrative)), nameof(instance), e);
            }

            return this.MapToTarget(instance);
        }

        /// <summary>
        /// Maps the specified narrative to the relational narrative
        /// </summary>
        /// <param name="instance">The instance of the narrative which is to be converted into a DB narrative</param>
        public DbNarrative MapToTarget(Narrative instance)
        {
            // Null maps to null rather than throwing, unlike the object overload.
            if (instance == null)
            {
                return null;
            }

            // The narrative row is keyed by the act version it belongs to, so ParentKey takes the
            // version key. A narrative without a version key gets Guid.Empty here rather than
            // failing.
            var retVal = new DbNarrative()
            {
                ParentKey = instance.VersionKey.GetValueOrDefault(), 
                VersionNumber = instance.VersionNumber,
                LanguageCode = instance.LanguageCode,
                Title = instance.Title,
                MimeType = instance.MimeType,
                Text = instance.Text
            };
            return retVal;
        }


        /// <summary>
        /// Maps the specified narrative to the relational narrative
        /// </summary>
        /// <param name="instance">The instance of the narrative which is to be converted into a DB narrative</param>
        public Narrative MapToSource(DbNarrative instance)
        {
            if (instance == null)
            {
                return null;
            }

            // This reverses the ParentKey mapping, so the narrative's version key is the row's
            // parent key.
            var retVal = new Narrative()
            {
                VersionKey = instance.ParentKey, 
                VersionNumber = instance.VersionNumber,
                LanguageCode = instance.LanguageCode,
                Title = instance.Title,
                MimeType = instance.MimeType,
                Text = instance.Text
            };
            return retVal;
        }

        /// <summary>
        /// Maps the specified narrative to the relational narrative
        /// </summary>
        /// <param name="instance">The instance of the narrative which is to be converted into a DB narrative</param>
        DbActVersion IModelMapper<Narrative, DbActVersion>.MapToTarget(Narrative instance)
        {
            if (instance == null)
            {
                return null;
            }

            // Unset class, mood, status and type concept keys become Guid.Empty. A round trip
            // through MapToSource therefore returns Guid.Empty instead of null. Template, reason,
            // geotag and obsoletion keys keep their nulls.
            var retVal = new DbActVersion()
            {
                TemplateKey = instance.TemplateKey,
                ClassConceptKey = instance.ClassConceptKey.GetValueOrDefault(),
                MoodConceptKey = instance.MoodConceptKey.GetValueOrDefault(),
                IsNegated = instance.IsNegated,
                ActTime = instance.ActTime,
                StartTime = instance.StartTime,
                StopTime = instance.StopTime,
                ReasonConceptKey = instance.ReasonConceptKey,
                ObsoletionReasonKey = instance.ObsoletionReasonKey,
                StatusConceptKey =  instance.StatusConceptKey.GetValueOrDefault(),
                TypeConceptKey = instance.TypeConceptKey.GetValueOrDefault(),
                VersionKey = instance.VersionKey.GetValueOrDefault(),
                Key = instance.Key.GetValueOrDefault(),
                GeoTagKey = instance.GeoTagKey,
                VersionSequenceId = instance.VersionSequence,
                ReplacesVersionKey = instance.PreviousVersionKey,
                IsHeadVersion = instance.IsHeadVersion,
                ObsoletionTime = instance.ObsoletionTime
            };

            // The creator key defaults to Guid.Empty when unset, while the obsoleting user key
            // stays nullable.
            retVal.CreatedByKey = instance.CreatedByKey.GetValueOrDefault();
            retVal.ObsoletedByKey = instance.ObsoletedByKey;
            retVal.CreationTime = instance.CreationTime;
            return retVal;
        }

        /// <summary>
        /// Maps the specified narrative to the relational narrative
        /// </summary>
        /// <param name="instance">The instance of the narrative which is to be converted into a DB narrative</param>
        Narrative IModelMapper<Narrative, DbActVersion>.MapToSource(DbActVersion instance)
        {
            if (instance == null)
            {
                return null;
            }

            // The names differ across the two models. VersionSequenceId maps to VersionSequence,
            // and ReplacesVersionKey maps to PreviousVersionKey.
            var retVal = new Narrative()
            {
                TemplateKey = instance.TemplateKey,
                ClassConceptKey = instance.ClassConceptKey,
                MoodConceptKey = instance.MoodConceptKey,
                IsNegated = instance.IsNegated,
                ActTime = instance.ActTime,
                StartTime = instance.StartTime,
                StopTime = instance.StopTime,
                ReasonConceptKey = instance.ReasonConceptKey,
                ObsoletionReasonKey = instance.ObsoletionReasonKey,
                StatusConceptKey = instance.StatusConceptKey,
                TypeConceptKey = instance.TypeConceptKey,
                VersionKey = instance.VersionKey,
                Key = instance.Key,
                GeoTagKey = instance.GeoTagKey,
                VersionSequence = instance.VersionSequenceId,
                PreviousVersionKey = instance.ReplacesVersionKey,
                IsHeadVersion = instance.IsHeadVersion,
                CreatedByKey = instance.CreatedByKey,
                ObsoletedByKey = instance.ObsoletedByKey,
                CreationTime = instance.CreationTime,
                ObsoletionTime = instance.ObsoletionTime
            };
            return retVal;
        }
    }
}
