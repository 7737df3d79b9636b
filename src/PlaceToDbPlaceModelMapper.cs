/*
 * Converts places between the core Place model and two persistence rows. DbPlace holds the
 * mobility flag and a parent key, and DbEntityVersion holds the version, status, concept and audit
 * columns. The untyped overloads reject null, cast the argument and forward it to the typed
 * DbPlace pair. The DbEntityVersion pair is implemented explicitly and can be reached only through
 * an IModelMapper<Place, DbEntityVersion> reference. Each typed method returns null for null input
 * and otherwise builds a new object from its own subset of fields.
 */
using TormeRo.Core.Model.Map.Builder;
using TormeRo.Persistence.Data.Model.Entities;
using System;

namespace TormeRo.Persistence.Data.ModelMap
{
    /// <summary>
    /// Place to DbPlace model mapper
    /// </summary>
    public sealed class PlaceToDbPlaceModelMapper : IModelMapper<TormeRo.Core.Model.Entities.Place, DbPlace>, IModelMapper<TormeRo.Core.Model.Entities.Place, DbEntityVersion>
    {
        #region IModelMapper implementation
        // Mapping model
        private Core.Model.Map.ModelMapper m_mapper = null;

        /// <summary>
        /// Initializes the mapper
        /// </summary>
        public PlaceToDbPlaceModelMapper(Core.Model.Map.ModelMapper mapper)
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
                return typeof(TormeRo.Core.Model.Entities.Place);
            }
        }

        /// <summary>
        /// Gets the target type
        /// </summary>
        public Type TargetType
        {
            get
            {
                // This reports DbPlace only, even though the DbEntityVersion mapping is also
                // implemented.
                return typeof(DbPlace);
            }
        }

        /// <summary>
        /// Object map entry
        /// </summary>
        public object MapToSource(object o)
        {
            // Null throws on the object path, whereas the typed overloads return null.
            if (o == null) throw new ArgumentNullException(nameof(o));
            DbPlace instance = null;
            try
            {
                // A wrong runtime type is rethrown as an ArgumentException, with the cast failure
                // kept as its inner exception.
                instance = (DbPlace)o;
            }
            catch (Exception ex) { throw new ArgumentException($"Expected instance of {typeof(DbPlace)}", nameof(instance), ex); }
            // Because instance is statically a DbPlace, this calls the public typed overload, not
            // the explicit DbEntityVersion mapping.
            return this.MapToSource(instance);
        }

        /// <summary>
        /// Object map exit
        /// </summary>
        public object MapToTarget(object o)
        {
            if (o == null) throw new ArgumentNullException(nameof(o));
            Core.Model.Entities.Place instance = null;
            try
            {
                instance = (Core.Model.Entities.Place)o;
            }
            catch (Exception ex) { throw new ArgumentException($"Expected instance of {typeof(Core.Model.Entities.Place)}", nameof(instance), ex); }
            // This binds to the typed MapToTarget returning DbPlace, so only the parent key and
            // mobility flag are produced.
            return this.MapToTarget(instance);
        }
        #endregion

        /// <summary>
        /// Map to target
        /// </summary>
        public DbPlace MapToTarget(Core.Model.Entities.Place instance)
        {
            if (instance == null) return null;else
            {
                var retVal = new DbPlace();
                // The core VersionKey is stored as ParentKey only when set, so a VersionKey V
                // round-trips as ParentKey V and back.
                if(instance.VersionKey.HasValue)
                    retVal.ParentKey = instance.VersionKey.Value;

                // IsMobile is copied unconditionally in both directions.
                retVal.IsMobile = instance.IsMobile;
                return retVal;
            }
        }

        /// <summary>
        /// Map to source
        /// </summary>
        public Core.Model.Entities.Place MapToSource(DbPlace instance)
        {
            if (instance == null) return null;else
            {
                var retVal = new Core.Model.Entities.Place();
                retVal.VersionKey = instance.ParentKey;
                retVal.IsMobile = instance.IsMobile;
                return retVal;
            }
        }
        #region IModelMapper implementation


        /// <summary>
        /// Maps to target
        /// </summary>
        DbEntityVersion IModelMapper<TormeRo.Core.Model.Entities.Place, DbEntityVersion>.MapToTarget(TormeRo.Core.Model.Entities.Place instance)
        {
            if (instance == null)
                return null;
            else
            {
                DbEntityVersion retVal = new DbEntityVersion();
                // Each nullable field is copied only when it has a value, so a null leaves
                // DbEntityVersion's default. IsHeadVersion and CreationTime are copied
                // unconditionally.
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
                // The field is renamed on the way, so a VersionSequence of 7 is stored as
                // VersionSequenceId 7.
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
        TormeRo.Core.Model.Entities.Place IModelMapper<TormeRo.Core.Model.Entities.Place, DbEntityVersion>.MapToSource(DbEntityVersion instance)
        {
            if (instance == null)
                return null;
            else
            {
                TormeRo.Core.Model.Entities.Place retVal = new TormeRo.Core.Model.Entities.Place();
                // Key, the class, determiner and status concept keys, VersionKey and CreatedByKey
                // are assigned directly. The other optional fields are set only when the row has a
                // value.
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
                // The row's sequence is cast to long, so a VersionSequenceId of 7 comes back as a
                // VersionSequence of 7.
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
                // CreationTime is copied as is, while ObsoletionTime is set only when the row has
                // one.
                retVal.CreationTime = instance.CreationTime;
                if (instance.ObsoletionTime.HasValue)
                    retVal.ObsoletionTime = (System.DateTimeOffset)instance.ObsoletionTime;
                return retVal;
            }
        }
        #endregion
    }
}
