/*
 * Converts an ApplicationEntity to and from two database shapes: the application-specific
 * DbApplicationEntity row and the shared DbEntityVersion row. The untyped MapToTarget/MapToSource
 * pair checks and casts its argument, then hands off to the typed DbApplicationEntity overloads.
 * The DbEntityVersion pair is an explicit interface implementation, so it can be reached only
 * through an IModelMapper<ApplicationEntity, DbEntityVersion> reference. Each reverse mapping
 * builds a new ApplicationEntity that carries only the fields of its own row type.
 */
using TormeRo.Core.Model;
using TormeRo.Core.Model.Entities;
using TormeRo.Core.Model.Map;
using TormeRo.Persistence.Data.Model.Entities;
using System;

namespace TormeRo.Persistence.Data.ModelMap
{
    /// <summary>
    /// Map between the ApplicationEntity and database
    /// </summary>
    public sealed class ApplicationEntityToDbApplicationEntityModelMapper : TormeRo.Core.Model.Map.Builder.IModelMapper, TormeRo.Core.Model.Map.Builder.IModelMapper<TormeRo.Core.Model.Entities.ApplicationEntity, TormeRo.Persistence.Data.Model.Entities.DbApplicationEntity>, TormeRo.Core.Model.Map.Builder.IModelMapper<TormeRo.Core.Model.Entities.ApplicationEntity, TormeRo.Persistence.Data.Model.Entities.DbEntityVersion>
    {

        private TormeRo.Core.Model.Map.ModelMapper m_mapper;

        public ApplicationEntityToDbApplicationEntityModelMapper(TormeRo.Core.Model.Map.ModelMapper mapper)
        {
            this.m_mapper = mapper;
        }

        /// <summary>
        /// SourceType and TargetType describe the pair used by the untyped interface. TargetType
        /// names DbApplicationEntity, not DbEntityVersion, so the object-based methods cover only
        /// the application row.
        /// </summary>
        public System.Type SourceType
        {
            get
            {
                return typeof(TormeRo.Core.Model.Entities.ApplicationEntity);
            }
        }

        public System.Type TargetType
        {
            get
            {
                return typeof(TormeRo.Persistence.Data.Model.Entities.DbApplicationEntity);
            }
        }

        /// <summary>
        /// A null argument throws here, while the typed overload returns null. A wrong runtime type
        /// fails the cast with InvalidCastException, which is wrapped in an ArgumentException that
        /// keeps the original as its inner exception. Because instance is statically a
        /// DbApplicationEntity, the call resolves to the public typed overload and not to the
        /// explicit DbEntityVersion implementation.
        /// </summary>
        public object MapToSource(object o)
        {
            if (o == null) throw new ArgumentNullException(nameof(o));
            DbApplicationEntity instance;
            try
            { instance = (DbApplicationEntity)o; }
            catch (Exception e)
            { throw new ArgumentException(String.Format("Expected instance of {0}", typeof(DbApplicationEntity)), "instance", e); }
            return this.MapToSource(instance);
        }

        /// <summary>
        /// Mirrors the untyped MapToSource: null throws, a wrong type is rethrown as an
        /// ArgumentException, and the call resolves to the public MapToTarget overload.
        /// </summary>
        public object MapToTarget(object o)
        {
            if (o == null) throw new ArgumentNullException(nameof(o));
            ApplicationEntity instance;
            try
            { instance = (ApplicationEntity)o; }
            catch (Exception e)
            { throw new ArgumentException(String.Format("Expected instance of {0}", typeof(ApplicationEntity)), "instance", e); }
            return this.MapToTarget(instance);
        }



        /// <summary>
        /// Map an application entity to its database representation
        /// </summary>
        public TormeRo.Persistence.Data.Model.Entities.DbApplicationEntity MapToTarget(TormeRo.Core.Model.Entities.ApplicationEntity instance)
        {
            // Null maps to null in both typed directions.
            if (instance == null)
                return null;

            var retVal = new DbApplicationEntity();

            // The key is copied only when set; otherwise the field keeps whatever the new
            // DbApplicationEntity was constructed with.
            if (instance.SecurityApplicationKey.HasValue)
                retVal.SecurityApplicationKey = instance.SecurityApplicationKey.Value;
            retVal.SoftwareName = instance.SoftwareName;
            retVal.VersionName = instance.VersionName;
            retVal.VendorName = instance.VendorName;
            // The model's VersionKey is stored as ParentKey. The DbEntityVersion mapping writes
            // the same value into its own VersionKey, so both rows carry it. If VersionKey is
            // null, ParentKey is left untouched.
            if (instance.VersionKey.HasValue) retVal.ParentKey = instance.VersionKey.Value;
            return retVal;
        }

        /// <summary>
        /// Map a database application entity to the model
        /// </summary>
        public TormeRo.Core.Model.Entities.ApplicationEntity MapToSource(TormeRo.Persistence.Data.Model.Entities.DbApplicationEntity instance)
        {
            if (instance == null)
                return null;

            var retVal = new ApplicationEntity();
            // These fields are assigned without HasValue checks. ParentKey flows back into
            // VersionKey, so a round trip restores the VersionKey given to MapToTarget.
            retVal.SecurityApplicationKey = instance.SecurityApplicationKey;
            retVal.SoftwareName = instance.SoftwareName;
            retVal.VersionName = instance.VersionName;
            retVal.VendorName = instance.VendorName;
            retVal.VersionKey = instance.ParentKey;

            return retVal;
        }

        /// <summary>
        /// Fills the shared version row. Each nullable model value is copied only when set, and
        /// some fields are renamed on the way: VersionSequence becomes VersionSequenceId and
        /// PreviousVersionKey becomes ReplacesVersionKey.
        /// </summary>
        TormeRo.Persistence.Data.Model.Entities.DbEntityVersion TormeRo.Core.Model.Map.Builder.IModelMapper<TormeRo.Core.Model.Entities.ApplicationEntity, TormeRo.Persistence.Data.Model.Entities.DbEntityVersion>.MapToTarget(TormeRo.Core.Model.Entities.ApplicationEntity instance)
        {
            if (instance == null)
                return null;

            var retVal = new DbEntityVersion();
            if (instance.Key.HasValue) retVal.Key = instance.Key.Value;
            if (instance.TemplateKey.HasValue) retVal.TemplateKey = instance.TemplateKey.Value;
            if (instance.ClassConceptKey.HasValue) retVal.ClassConceptKey = instance.ClassConceptKey.Value;
            if (instance.DeterminerConceptKey.HasValue) retVal.DeterminerConceptKey = instance.DeterminerConceptKey.Value;
            if (instance.StatusConceptKey.HasValue) retVal.StatusConceptKey = instance.StatusConceptKey.Value;
            if (instance.TypeConceptKey.HasValue) retVal.TypeConceptKey = instance.TypeConceptKey.Value;
            if (instance.VersionKey.HasValue) retVal.VersionKey = instance.VersionKey.Value;
            if (instance.CreationActKey.HasValue) retVal.CreationActKey = instance.CreationActKey.Value;
            if (instance.GeoTagKey.HasValue) retVal.GeoTagKey = instance.GeoTagKey.Value;
            if (instance.VersionSequence.HasValue) retVal.VersionSequenceId = instance.VersionSequence.Value;
            if (instance.PreviousVersionKey.HasValue) retVal.ReplacesVersionKey = instance.PreviousVersionKey.Value;
            // IsHeadVersion and CreationTime are copied unconditionally, unlike the guarded fields
            // around them.
            retVal.IsHeadVersion = instance.IsHeadVersion;
            if (instance.CreatedByKey.HasValue) retVal.CreatedByKey = instance.CreatedByKey.Value;
            if (instance.ObsoletedByKey.HasValue) retVal.ObsoletedByKey = instance.ObsoletedByKey.Value;
            retVal.CreationTime = instance.CreationTime;
            if (instance.ObsoletionTime.HasValue) retVal.ObsoletionTime = instance.ObsoletionTime.Value;
            return retVal;
        }

        /// <summary>
        /// The result has no SoftwareName, VersionName, VendorName or SecurityApplicationKey. The
        /// typed MapToSource leaves out these version fields in turn, and neither mapping fills the
        /// other's fields.
        /// </summary>
        TormeRo.Core.Model.Entities.ApplicationEntity TormeRo.Core.Model.Map.Builder.IModelMapper<TormeRo.Core.Model.Entities.ApplicationEntity, TormeRo.Persistence.Data.Model.Entities.DbEntityVersion>.MapToSource(TormeRo.Persistence.Data.Model.Entities.DbEntityVersion instance)
        {
            if (instance == null)
                return null;
            var retVal = new ApplicationEntity();

            // Key, the concept keys, VersionKey and CreatedByKey are assigned directly. The other
            // fields are guarded, so for example a row whose ReplacesVersionKey is null leaves
            // PreviousVersionKey as ApplicationEntity's constructor set it.
            retVal.Key = instance.Key;
            if (instance.TemplateKey.HasValue) retVal.TemplateKey = instance.TemplateKey.Value;
            retVal.ClassConceptKey = instance.ClassConceptKey;
            retVal.DeterminerConceptKey = instance.DeterminerConceptKey;
            retVal.StatusConceptKey = instance.StatusConceptKey;
            if (instance.TypeConceptKey.HasValue) retVal.TypeConceptKey = instance.TypeConceptKey.Value;
            retVal.VersionKey = instance.VersionKey;
            if (instance.CreationActKey.HasValue) retVal.CreationActKey = instance.CreationActKey.Value;
            if (instance.GeoTagKey.HasValue) retVal.GeoTagKey = instance.GeoTagKey.Value;
            if (instance.VersionSequenceId.HasValue) retVal.VersionSequence = instance.VersionSequenceId.Value;
            if (instance.ReplacesVersionKey.HasValue) retVal.PreviousVersionKey = instance.ReplacesVersionKey.Value;
            retVal.IsHeadVersion = instance.IsHeadVersion;
            retVal.CreatedByKey = instance.CreatedByKey;
            if (instance.ObsoletedByKey.HasValue) retVal.ObsoletedByKey = instance.ObsoletedByKey.Value;
            retVal.CreationTime = instance.CreationTime;
            if (instance.ObsoletionTime.HasValue) retVal.ObsoletionTime = instance.ObsoletionTime.Value;
            return retVal;
        }

    }
}
