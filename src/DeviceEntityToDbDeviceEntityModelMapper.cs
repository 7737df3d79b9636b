/*
 * Converts a DeviceEntity to and from the device-specific DbDeviceEntity row and the shared
 * DbEntityVersion row. Object-typed calls are validated, cast and forwarded to the typed
 * DbDeviceEntity overloads. The DbEntityVersion conversions sit behind explicit implementations of
 * IModelMapper<DeviceEntity, DbEntityVersion>. A DeviceEntity read from either row holds only that
 * row's fields.
 */
using TormeRo.Core.Model;
using TormeRo.Core.Model.Entities;
using TormeRo.Core.Model.Map;
using TormeRo.Persistence.Data.Model.Entities;
using System;

namespace TormeRo.Persistence.Data.ModelMap
{
    /// <summary>
    /// Map between the DeviceEntity and database
    /// </summary>
    public sealed class DeviceEntityToDbDeviceEntityModelMapper : TormeRo.Core.Model.Map.Builder.IModelMapper, TormeRo.Core.Model.Map.Builder.IModelMapper<TormeRo.Core.Model.Entities.DeviceEntity, TormeRo.Persistence.Data.Model.Entities.DbDeviceEntity>, TormeRo.Core.Model.Map.Builder.IModelMapper<TormeRo.Core.Model.Entities.DeviceEntity, TormeRo.Persistence.Data.Model.Entities.DbEntityVersion>
    {

        private TormeRo.Core.Model.Map.ModelMapper m_mapper;

        public DeviceEntityToDbDeviceEntityModelMapper(TormeRo.Core.Model.Map.ModelMapper mapper)
        {
            this.m_mapper = mapper;
        }

        /// <summary>
        /// These two properties serve the non-generic interface and pair DeviceEntity with
        /// DbDeviceEntity only; the version-row mapping is not described by them.
        /// </summary>
        public System.Type SourceType
        {
            get
            {
                return typeof(TormeRo.Core.Model.Entities.DeviceEntity);
            }
        }

        public System.Type TargetType
        {
            get
            {
                return typeof(TormeRo.Persistence.Data.Model.Entities.DbDeviceEntity);
            }
        }

        /// <summary>
        /// Null is rejected with ArgumentNullException, in contrast to the typed method's null
        /// result. A failed cast becomes an ArgumentException whose inner exception is the cast
        /// failure. The statically typed argument selects the public DbDeviceEntity overload.
        /// </summary>
        public object MapToSource(object o)
        {
            if (o == null) throw new ArgumentNullException(nameof(o));
            DbDeviceEntity instance;
            try
            { instance = (DbDeviceEntity)o; }
            catch (Exception e)
            { throw new ArgumentException(String.Format("Expected instance of {0}", typeof(DbDeviceEntity)), "instance", e); }
            return this.MapToSource(instance);
        }

        /// <summary>
        /// Same checks as the untyped MapToSource, forwarding to the public MapToTarget that
        /// returns DbDeviceEntity.
        /// </summary>
        public object MapToTarget(object o)
        {
            if (o == null) throw new ArgumentNullException(nameof(o));
            DeviceEntity instance;
            try
            { instance = (DeviceEntity)o; }
            catch (Exception e)
            { throw new ArgumentException(String.Format("Expected instance of {0}", typeof(DeviceEntity)), "instance", e); }
            return this.MapToTarget(instance);
        }



        /// <summary>
        /// Map a device entity to its database representation
        /// </summary>
        public TormeRo.Persistence.Data.Model.Entities.DbDeviceEntity MapToTarget(TormeRo.Core.Model.Entities.DeviceEntity instance)
        {
            // A null entity yields null rather than an exception.
            if (instance == null)
                return null;

            var retVal = new DbDeviceEntity();

            // SecurityDeviceKey is copied only when set. The two name strings are copied as they
            // are, null included.
            if (instance.SecurityDeviceKey.HasValue) retVal.SecurityDeviceKey = instance.SecurityDeviceKey.Value;
            retVal.ManufacturerModelName = instance.ManufacturerModelName;
            retVal.OperatingSystemName = instance.OperatingSystemName;
            // VersionKey becomes ParentKey. With VersionKey = null, ParentKey keeps its
            // constructed value.
            if (instance.VersionKey.HasValue) retVal.ParentKey = instance.VersionKey.Value;
            return retVal;
        }

        /// <summary>
        /// Map a database device entity to the model
        /// </summary>
        public TormeRo.Core.Model.Entities.DeviceEntity MapToSource(TormeRo.Persistence.Data.Model.Entities.DbDeviceEntity instance)
        {
            if (instance == null)
                return null;

            var retVal = new DeviceEntity();
            // Unlike the application mapper, the reverse direction also checks
            // SecurityDeviceKey.HasValue before copying it.
            if (instance.SecurityDeviceKey.HasValue) retVal.SecurityDeviceKey = instance.SecurityDeviceKey.Value;
            retVal.ManufacturerModelName = instance.ManufacturerModelName;
            retVal.OperatingSystemName = instance.OperatingSystemName;
            // Reads ParentKey back into VersionKey, undoing the rename done in MapToTarget.
            retVal.VersionKey = instance.ParentKey;
            return retVal;
        }

        /// <summary>
        /// Reached only through an IModelMapper&lt;DeviceEntity, DbEntityVersion&gt; reference.
        /// Optional values are transferred only when present, and VersionSequence and
        /// PreviousVersionKey are written to VersionSequenceId and ReplacesVersionKey.
        /// </summary>
        TormeRo.Persistence.Data.Model.Entities.DbEntityVersion TormeRo.Core.Model.Map.Builder.IModelMapper<TormeRo.Core.Model.Entities.DeviceEntity, TormeRo.Persistence.Data.Model.Entities.DbEntityVersion>.MapToTarget(TormeRo.Core.Model.Entities.DeviceEntity instance)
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
            // IsHeadVersion and CreationTime are always written.
            retVal.IsHeadVersion = instance.IsHeadVersion;
            if (instance.CreatedByKey.HasValue) retVal.CreatedByKey = instance.CreatedByKey.Value;
            if (instance.ObsoletedByKey.HasValue) retVal.ObsoletedByKey = instance.ObsoletedByKey.Value;
            retVal.CreationTime = instance.CreationTime;
            if (instance.ObsoletionTime.HasValue) retVal.ObsoletionTime = instance.ObsoletionTime.Value;
            return retVal;
        }

        /// <summary>
        /// Produces a DeviceEntity holding only version and status data; ManufacturerModelName,
        /// OperatingSystemName and SecurityDeviceKey stay unset.
        /// </summary>
        TormeRo.Core.Model.Entities.DeviceEntity TormeRo.Core.Model.Map.Builder.IModelMapper<TormeRo.Core.Model.Entities.DeviceEntity, TormeRo.Persistence.Data.Model.Entities.DbEntityVersion>.MapToSource(TormeRo.Persistence.Data.Model.Entities.DbEntityVersion instance)
        {
            if (instance == null)
                return null;
            var retVal = new DeviceEntity();

            // Key, ClassConceptKey, DeterminerConceptKey, StatusConceptKey, VersionKey and
            // CreatedByKey are assigned directly. The remaining fields are copied only when the
            // row holds a value.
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
