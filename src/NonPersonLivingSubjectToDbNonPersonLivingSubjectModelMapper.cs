/*
 * Maps a non-person living subject between the core NonPersonLivingSubject model and two
 * persistence rows. DbNonPersonLivingSubject holds the strain and the link to its entity version,
 * and DbEntityVersion holds the keys, concept classifications, version chain and audit fields. The
 * untyped overloads and SourceType/TargetType cover only the DbNonPersonLivingSubject pair. The
 * DbEntityVersion pair is implemented explicitly and is reached only through an
 * IModelMapper<NonPersonLivingSubject, DbEntityVersion> reference. Neither row alone carries the
 * whole subject, and each MapToSource builds its own NonPersonLivingSubject with only its share of
 * properties set.
 */
using TormeRo.Core.Model.Entities;
using TormeRo.Core.Model.Map.Builder;
using TormeRo.Persistence.Data.Model.Entities;
using System;

namespace TormeRo.Persistence.Data.ModelMap
{
    /// <summary>
    /// Map the NonPersonLivingSubject
    /// </summary>
    public sealed class NonPersonLivingSubjectToDbNonPersonLivingSubjectModelMapper :  IModelMapper ,IModelMapper<NonPersonLivingSubject,DbNonPersonLivingSubject>, IModelMapper<NonPersonLivingSubject, DbEntityVersion>
    {

        private TormeRo.Core.Model.Map.ModelMapper m_mapper;

        /// <summary>
        /// DI ctor
        /// </summary>
        public NonPersonLivingSubjectToDbNonPersonLivingSubjectModelMapper(TormeRo.Core.Model.Map.ModelMapper mapper)
        {
            this.m_mapper = mapper;
        }

        /// <summary>
        /// Gets the input model type
        /// </summary>
        public Type SourceType => typeof(NonPersonLivingSubject);

        /// <summary>
        /// Gets the target model type
        /// </summary>
        public Type TargetType => typeof(DbNonPersonLivingSubject);


        /// <summary>
        /// Map the instance to source
        /// </summary>
        public object MapToSource(object o)
        {
            // Null is refused rather than forwarded, since a null would pass the cast and the
            // typed overload would just return null.
            if (o == null)
                throw new ArgumentNullException(nameof(o));

            DbNonPersonLivingSubject instance;
            try
            {
                instance = (DbNonPersonLivingSubject)o;
            }
            catch (Exception e)
            {
                throw new ArgumentException($"Expected instance of {typeof(DbNonPersonLivingSubject)}", nameof(instance), e);
            }
            // The cast gives instance the static type DbNonPersonLivingSubject, so this binds to
            // the public typed MapToSource, never to the explicit DbEntityVersion implementation.
            return MapToSource(instance);
        }

        /// <summary>
        /// Map the instance to target
        /// </summary>
        public object MapToTarget(object o)
        {
            if (o == null)
                throw new ArgumentNullException(nameof(o));
            NonPersonLivingSubject instance;
            try
            {
                instance = (NonPersonLivingSubject)o;
            }
            catch (Exception e)
            {
                throw new ArgumentException($"Expected instance of {typeof(NonPersonLivingSubject)}", nameof(instance), e);
            }
            // Binds to the public MapToTarget returning DbNonPersonLivingSubject; the
            // DbEntityVersion overload is explicit and so not visible on this class.
            return MapToTarget(instance);
        }

        /// <summary>
        /// A custom map to target method
        /// </summary>
        public DbNonPersonLivingSubject MapToTarget(NonPersonLivingSubject instance)
        {
            if (instance == null)
                return null;

            // Only the strain and the version link are stored on this row; the rest of the subject
            // is mapped by the DbEntityVersion implementation below.
            DbNonPersonLivingSubject retVal = new DbNonPersonLivingSubject();

            if (instance.StrainKey.HasValue)
                retVal.StrainKey = instance.StrainKey.Value;
            // The model's VersionKey becomes the row's ParentKey, tying the row to its version;
            // with no VersionKey, ParentKey stays at the new row's default.
            if (instance.VersionKey.HasValue)
                retVal.ParentKey = instance.VersionKey.Value;

            return retVal;
        }

        /// <summary>
        /// A custom map to source method
        /// </summary>
        public NonPersonLivingSubject MapToSource(DbNonPersonLivingSubject instance)
        {
            if (instance == null)
                return null;

            NonPersonLivingSubject retVal = new NonPersonLivingSubject();

            if (instance.StrainKey.HasValue)
                retVal.StrainKey = instance.StrainKey.Value;
            // ParentKey is assigned back to VersionKey directly, with no value check.
            retVal.VersionKey = instance.ParentKey;

            return retVal;
        }

        /// <summary>
        /// A custom map to target method
        /// </summary>
        DbEntityVersion IModelMapper<NonPersonLivingSubject, DbEntityVersion>.MapToTarget(NonPersonLivingSubject instance)
        {
            // As with the other typed overloads, null maps to null instead of throwing.
            if (instance == null)
                return null;

            DbEntityVersion retVal = new DbEntityVersion();

            // Every nullable model value is copied only when present. For example, a subject with
            // VersionSequence 5 gets VersionSequenceId 5, while one with no VersionSequence leaves
            // VersionSequenceId at its default.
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
            if (instance.VersionSequence.HasValue)
                retVal.VersionSequenceId = instance.VersionSequence.Value;
            // The model's PreviousVersionKey is stored under the row-side name ReplacesVersionKey.
            if (instance.PreviousVersionKey.HasValue)
                retVal.ReplacesVersionKey = instance.PreviousVersionKey.Value;
            // IsHeadVersion and CreationTime are copied unconditionally.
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
        /// A custom map to source method
        /// </summary>
        NonPersonLivingSubject IModelMapper<NonPersonLivingSubject, DbEntityVersion>.MapToSource(DbEntityVersion instance)
        {
            if (instance == null)
                return null;

            // Key, the class, determiner and status concept keys, VersionKey and CreatedByKey are
            // assigned directly. TemplateKey, TypeConceptKey and the remaining optional values are
            // copied only when the row holds them.
            NonPersonLivingSubject retVal = new NonPersonLivingSubject
            {
                Key = instance.Key
            };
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
            // PreviousVersionKey, reversing the names used by MapToTarget.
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
    }
}
