/*
 * Converts organizations between the core Organization model and two persistence rows.
 * DbOrganization holds the industry concept and a parent key, and DbEntityVersion holds the shared
 * version, status, concept and audit columns. The untyped MapToSource and MapToTarget overloads
 * reject null, cast the argument and forward it to the typed DbOrganization pair. The
 * DbEntityVersion pair is implemented explicitly, so a caller can reach it only through an
 * IModelMapper<Organization, DbEntityVersion> reference. Each typed method returns null for null
 * input and otherwise fills a new object with its own subset of fields, so neither row alone
 * carries the whole organization.
 */
using TormeRo.Core.Model.Map.Builder;
using TormeRo.Persistence.Data.Model.Entities;
using System;

namespace TormeRo.Persistence.Data.ModelMap
{
    /// <summary>
    /// Organization to DbOrganization model mapper
    /// </summary>
    public sealed class OrganizationToDbOrganizationModelMapper : IModelMapper<TormeRo.Core.Model.Entities.Organization, DbOrganization>, IModelMapper<TormeRo.Core.Model.Entities.Organization, DbEntityVersion>
    {
        #region IModelMapper implementation
        // Mapping model
        private Core.Model.Map.ModelMapper m_mapper = null;

        /// <summary>
        /// Initializes the mapper
        /// </summary>
        public OrganizationToDbOrganizationModelMapper(Core.Model.Map.ModelMapper mapper)
        {
            this.m_mapper = mapper;
        }


        /// <summary>
        /// Gets the source type
        /// </summary>
        public Type SourceType
        {
            get
            {
                return typeof(TormeRo.Core.Model.Entities.Organization);
            }
        }

        /// <summary>
        /// Gets the target type
        /// </summary>
        public Type TargetType
        {
            get
            {
                // This names DbOrganization only, even though the class also implements the
                // DbEntityVersion mapping.
                return typeof(DbOrganization);
            }
        }

        /// <summary>
        /// Object map entry
        /// </summary>
        public object MapToSource(object o)
        {
            // Null throws here, while the typed overload below returns null for null input, so
            // callers on the object path must filter nulls first.
            if (o == null) throw new ArgumentNullException(nameof(o));
            DbOrganization instance = null;
            try
            {
                // A wrong runtime type raises InvalidCastException, which is rethrown as an
                // ArgumentException that keeps the cast failure as its inner exception.
                instance = (DbOrganization)o;
            }
            catch (Exception ex) { throw new ArgumentException($"Expected instance of {typeof(DbOrganization)}", nameof(instance), ex); }
            // Because instance is statically a DbOrganization, this binds to the public typed
            // overload and not to the explicit DbEntityVersion one, so only the industry and
            // parent fields are mapped.
            return this.MapToSource(instance);
        }

        /// <summary>
        /// Object map exit
        /// </summary>
        public object MapToTarget(object o)
        {
            if (o == null) throw new ArgumentNullException(nameof(o));
            Core.Model.Entities.Organization instance = null;
            try
            {
                instance = (Core.Model.Entities.Organization)o;
            }
            catch (Exception ex) { throw new ArgumentException($"Expected instance of {typeof(Core.Model.Entities.Organization)}", nameof(instance), ex); }
            // This binds to the typed MapToTarget that returns DbOrganization, for the same
            // overload reason as MapToSource above.
            return this.MapToTarget(instance);
        }
        #endregion

        /// <summary>
        /// Map to target
        /// </summary>
        public DbOrganization MapToTarget(Core.Model.Entities.Organization instance)
        {
            if (instance == null) return null;else
            {
                var retVal = new DbOrganization();
                // Nullable core keys are copied only when set, so an absent IndustryConceptKey
                // leaves the row's property at whatever DbOrganization initialises it to.
                if(instance.IndustryConceptKey.HasValue)
                    retVal.IndustryConceptKey = instance.IndustryConceptKey.Value;

                // The core VersionKey is stored as the row's ParentKey, and MapToSource reverses
                // this, so a VersionKey V becomes ParentKey V and comes back as VersionKey V.
                if(instance.VersionKey.HasValue)
                    retVal.ParentKey = instance.VersionKey.Value;

                return retVal;
            }
        }

        /// <summary>
        /// Map to source
        /// </summary>
        public Core.Model.Entities.Organization MapToSource(DbOrganization instance)
        {
            if (instance == null) return null;else
            {
                var retVal = new Core.Model.Entities.Organization();
                // In this direction the values are assigned without HasValue checks.
                retVal.IndustryConceptKey = instance.IndustryConceptKey;
                retVal.VersionKey = instance.ParentKey;
                return retVal;
            }
        }
        #region IModelMapper implementation


        /// <summary>
        /// Maps to target
        /// </summary>
        DbEntityVersion IModelMapper<TormeRo.Core.Model.Entities.Organization, DbEntityVersion>.MapToTarget(TormeRo.Core.Model.Entities.Organization instance)
        {
            if (instance == null)
                return null;
            else
            {
                DbEntityVersion retVal = new DbEntityVersion();
                // Every nullable field in this method is copied only when it has a value, so a
                // null leaves DbEntityVersion's own default. IsHeadVersion and CreationTime are
                // copied unconditionally.
                if (instance.Key.HasValue)
                    retVal.Key = instance.Key.Value;
                if (instance.TemplateKey.HasValue)
                    retVal.TemplateKey = (System.Guid)instance.TemplateKey;
                if (instance.ClassConceptKey.HasValue)
                    retVal.ClassConceptKey = instance.ClassConceptKey.Value;
                if (instance.DeterminerConceptKey.HasValue)
                    retVal.DeterminerConceptKey = instance.DeterminerConceptKey.Value;
                if (instance.StatusConceptKey.HasValue)
                    retVal.StatusConceptKey = instance.StatusConceptKey.Value;
                if (instance.TypeConceptKey.HasValue)
                    retVal.TypeConceptKey = (System.Guid)instance.TypeConceptKey;
                if (instance.VersionKey.HasValue)
                    retVal.VersionKey = instance.VersionKey.Value;
                if (instance.CreationActKey.HasValue)
                    retVal.CreationActKey = (System.Guid)instance.CreationActKey;
                if (instance.GeoTagKey.HasValue)
                    retVal.GeoTagKey = (System.Guid)instance.GeoTagKey;
                // The field is renamed on the way, so a VersionSequence of 42 is stored as
                // VersionSequenceId 42.
                if (instance.VersionSequence.HasValue)
                    retVal.VersionSequenceId =  instance.VersionSequence.Value;
                // The core PreviousVersionKey is stored under the row's ReplacesVersionKey.
                if (instance.PreviousVersionKey.HasValue)
                    retVal.ReplacesVersionKey = (System.Guid)instance.PreviousVersionKey;
                retVal.IsHeadVersion = instance.IsHeadVersion;
                if (instance.CreatedByKey.HasValue)
                    retVal.CreatedByKey = (Guid)instance.CreatedByKey;
                if (instance.ObsoletedByKey.HasValue)
                    retVal.ObsoletedByKey = (System.Guid)instance.ObsoletedByKey;
                retVal.CreationTime = instance.CreationTime;
                if (instance.ObsoletionTime.HasValue)
                    retVal.ObsoletionTime = (System.DateTimeOffset)instance.ObsoletionTime;
                return retVal;
            }
        }

        /// <summary>
        /// Maps to source
        /// </summary>
        TormeRo.Core.Model.Entities.Organization IModelMapper<TormeRo.Core.Model.Entities.Organization, DbEntityVersion>.MapToSource(DbEntityVersion instance)
        {
            if (instance == null)
                return null;
            else
            {
                TormeRo.Core.Model.Entities.Organization retVal = new TormeRo.Core.Model.Entities.Organization();
                // Key, the class, determiner and status concept keys, VersionKey and CreatedByKey
                // are assigned directly. The remaining optional fields are set only when the row
                // has a value.
                retVal.Key = instance.Key;
                if (instance.TemplateKey.HasValue)
                    retVal.TemplateKey = (System.Guid)instance.TemplateKey;
                retVal.ClassConceptKey = instance.ClassConceptKey;
                retVal.DeterminerConceptKey = instance.DeterminerConceptKey;
                retVal.StatusConceptKey = instance.StatusConceptKey;
                if (instance.TypeConceptKey.HasValue)
                    retVal.TypeConceptKey = (System.Guid)instance.TypeConceptKey;
                retVal.VersionKey = instance.VersionKey;
                if (instance.CreationActKey.HasValue)
                    retVal.CreationActKey = (System.Guid)instance.CreationActKey;
                if (instance.GeoTagKey.HasValue)
                    retVal.GeoTagKey = (System.Guid)instance.GeoTagKey;
                // The row's sequence is cast to long, so a VersionSequenceId of 42 comes back as a
                // VersionSequence of 42.
                if (instance.VersionSequenceId.HasValue)
                    retVal.VersionSequence = (long)instance.VersionSequenceId;
                // ReplacesVersionKey maps back to PreviousVersionKey, undoing the rename made in
                // MapToTarget.
                if (instance.ReplacesVersionKey.HasValue)
                    retVal.PreviousVersionKey = (System.Guid)instance.ReplacesVersionKey;

                retVal.IsHeadVersion = instance.IsHeadVersion;
                retVal.CreatedByKey = instance.CreatedByKey;
                if (instance.ObsoletedByKey.HasValue)
                    retVal.ObsoletedByKey = (System.Guid)instance.ObsoletedByKey;
                retVal.CreationTime = instance.CreationTime;
                if (instance.ObsoletionTime.HasValue)
                    retVal.ObsoletionTime = (System.DateTimeOffset)instance.ObsoletionTime;
                return retVal;
            }
        }
        #endregion
    }
}
