/*
 * Converts between the domain Entity and its DbEntityVersion row in both directions. Each
 * object-typed overload rejects null, casts its argument and hands it to the strongly typed
 * overload of the same name. The typed overloads return null for null input and copy fields one by
 * one; most optional values are copied only when they hold a value, so absent values leave the new
 * object's defaults in place. Some fields change name on the way, such as the version sequence and
 * the previous or replaced version key.
 */
using TormeRo.Core.Model;
using TormeRo.Core.Model.DataTypes;
using TormeRo.Core.Model.Entities;
using TormeRo.Core.Model.Map;
using TormeRo.Core.Model.Map.Builder;
using TormeRo.Persistence.Data.Model.Entities;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq.Expressions;

namespace TormeRo.Persistence.Data.ModelMap
{
    /// <summary>
    /// Model mapper for entity to db entity version
    /// </summary>
    public sealed class EntityToDbEntityVersionModelMapper : IModelMapper, IModelMapper<Core.Model.Entities.Entity, DbEntityVersion>
    {

        /// <summary>
        /// Mapper
        /// </summary>
        private ModelMapper m_mapper;

        /// <summary>
        /// Creates a new model mapper
        /// </summary>
        public EntityToDbEntityVersionModelMapper(ModelMapper mapper)
        {
            this.m_mapper = mapper;
        }

        /// <summary>
        /// Gets the source type
        /// </summary>
        public Type SourceType { get { return typeof(Core.Model.Entities.Entity); } }
        /// <summary>
        /// Gets the target type
        /// </summary>
        public Type TargetType { get { return typeof(DbEntityVersion); } }

        /// <summary>
        /// Maps to source
        /// </summary>
        public object MapToSource(object o)
        {
            // Unlike the typed overloads, which return null for null, the object-typed entry point
            // treats null as a caller error.
            if (o == null) throw new ArgumentNullException(nameof(o));
            DbEntityVersion instance;
            // A failed cast is rethrown as an ArgumentException that carries the original
            // exception as its inner exception, so callers see which type was expected.
            try
            {
                instance = (DbEntityVersion)o;
            }
            catch (Exception e)
            {
                throw new ArgumentException(String.Format("Expected instance of {0}", typeof(DbEntityVersion)), "instance", e);
            }
            // The local has static type DbEntityVersion, so overload resolution picks the typed
            // MapToSource rather than calling this method again.
            return this.MapToSource(instance);
        }

        /// <summary>
        /// Map to target 
        /// </summary>
        public object MapToTarget(object o)
        {
            if (o == null) throw new ArgumentNullException(nameof(o));
            Core.Model.Entities.Entity instance;
            try
            {
                instance = (Core.Model.Entities.Entity)o;
            }
            catch (Exception e)
            {
                throw new ArgumentException(String.Format("Expected instance of {0}", typeof(Core.Model.Entities.Entity)), "instance", e);
            }
            // The local has static type Entity, so this call goes to the typed MapToTarget rather
            // than back to this method.
            return this.MapToTarget(instance);
        }

        /// <summary>
        /// Maps an entity to an entity DB version
        /// </summary>
        /// <param name="instance">The instance to be mapped</param>
        /// <returns>The mapped entity version</returns>
        public DbEntityVersion MapToTarget(Core.Model.Entities.Entity instance)
        {
            // Returning null lets callers map an absent related object without checking for it
            // first.
            if (instance == null)
            {
                return null;
            }

            var retVal = new DbEntityVersion();

            // Each HasValue guard leaves the target field as new DbEntityVersion() set it when the
            // source value is missing. For example, an Entity with Key set and TemplateKey null
            // gives a row with Key copied and TemplateKey untouched.
            if (instance.Key.HasValue) retVal.Key = instance.Key.Value;
            if (instance.TemplateKey.HasValue) retVal.TemplateKey = instance.TemplateKey.Value;
            if (instance.ClassConceptKey.HasValue) retVal.ClassConceptKey = instance.ClassConceptKey.Value;
            if (instance.DeterminerConceptKey.HasValue) retVal.DeterminerConceptKey = instance.DeterminerConceptKey.Value;
            if (instance.StatusConceptKey.HasValue) retVal.StatusConceptKey = instance.StatusConceptKey.Value;
            if (instance.TypeConceptKey.HasValue) retVal.TypeConceptKey = instance.TypeConceptKey.Value;
            if (instance.VersionKey.HasValue) retVal.VersionKey = instance.VersionKey.Value;
            if (instance.CreationActKey.HasValue) retVal.CreationActKey = instance.CreationActKey.Value;
            if (instance.GeoTagKey.HasValue) retVal.GeoTagKey = instance.GeoTagKey.Value;
            // The domain VersionSequence is stored as VersionSequenceId, and the next line stores
            // PreviousVersionKey as ReplacesVersionKey.
            if (instance.VersionSequence.HasValue) retVal.VersionSequenceId = instance.VersionSequence.Value;
            if (instance.PreviousVersionKey.HasValue) retVal.ReplacesVersionKey = instance.PreviousVersionKey.Value;
            // IsHeadVersion and CreationTime are copied without a check, so their source values
            // always overwrite the row's defaults.
            retVal.IsHeadVersion = instance.IsHeadVersion;
            if (instance.CreatedByKey.HasValue) retVal.CreatedByKey = instance.CreatedByKey.Value;
            if (instance.ObsoletedByKey.HasValue) retVal.ObsoletedByKey = instance.ObsoletedByKey.Value;
            retVal.CreationTime = instance.CreationTime;
            if (instance.ObsoletionTime.HasValue) retVal.ObsoletionTime = instance.ObsoletionTime.Value;

            return retVal;
        }

        /// <summary>
        /// Maps a DB entity version to a entity
        /// </summary>
        /// <param name="instance">The instance to be mapped</param>
        /// <returns>The mapped entity</returns>
        public Core.Model.Entities.Entity MapToSource(DbEntityVersion instance)
        {
            if(instance == null)
            {
                return null;
            }

            // The fields in this initializer are assigned directly, so they carry over whatever
            // the row holds. The fields after it are guarded by HasValue and stay at the new
            // Entity's defaults when the row lacks them.
            var retVal = new Core.Model.Entities.Entity()
            {
                Key = instance.Key,
                ClassConceptKey = instance.ClassConceptKey,
                DeterminerConceptKey = instance.DeterminerConceptKey,
                StatusConceptKey = instance.StatusConceptKey,
                VersionKey = instance.VersionKey,
                CreatedByKey = instance.CreatedByKey,
                CreationTime = instance.CreationTime,
                IsHeadVersion = instance.IsHeadVersion
            };
            if (instance.TemplateKey.HasValue) retVal.TemplateKey = instance.TemplateKey.Value;
            if (instance.TypeConceptKey.HasValue) retVal.TypeConceptKey = instance.TypeConceptKey.Value;
            if (instance.CreationActKey.HasValue) retVal.CreationActKey = instance.CreationActKey.Value;
            if (instance.GeoTagKey.HasValue) retVal.GeoTagKey = instance.GeoTagKey.Value;
            // This reverses the renames made in MapToTarget: VersionSequenceId becomes
            // VersionSequence, and ReplacesVersionKey becomes PreviousVersionKey.
            if (instance.VersionSequenceId.HasValue) retVal.VersionSequence = instance.VersionSequenceId.Value;
            if (instance.ReplacesVersionKey.HasValue) retVal.PreviousVersionKey = instance.ReplacesVersionKey.Value;
            if (instance.ObsoletedByKey.HasValue) retVal.ObsoletedByKey = instance.ObsoletedByKey.Value;
            if (instance.ObsoletionTime.HasValue) retVal.ObsoletionTime = instance.ObsoletionTime.Value;

            return retVal;
        }
    }
}
