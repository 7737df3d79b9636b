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
    /// Model mapper for entity name to db entity name
    /// </summary>
    public sealed class EntityNameToDbEntityNameModelMapper : IModelMapper, IModelMapper<EntityName, DbEntityName>
    {
        /// <summary>
        /// Mapper
        /// </summary>
        private ModelMapper m_mapper;

        /// <summary>
        /// Creates a new model mapper
        /// </summary>
        public EntityNameToDbEntityNameModelMapper(ModelMapper mapper)
        {
            this.m_mapper = mapper;
        }

        /// <summary>
        /// Gets the source type
        /// </summary>
        public Type SourceType { get { return typeof(EntityName); } }
        /// <summary>
        /// Gets the target type
        /// </summary>
        public Type TargetType { get { return typeof(DbEntityName); } }

        /// <summary>
        /// Maps to source
        /// </summary>
        public object MapToSource(object o)
        {
            // Null input throws here, while the typed MapToSource returns null.
            if (o == null) throw new ArgumentNullException(nameof(o));
            DbEntityName instance;
            try
            {
                // A wrong runtime type fails the cast and is rethrown as an ArgumentException
                // wrapping the cast error.
                instance = (DbEntityName)o;
            }
            catch (Exception e)
            {
                throw new ArgumentException(String.Format("Expected instance of {0}", typeof(DbEntityName)), "instance", e);
            }
            return this.MapToSource(instance);
        }

        /// <summary>
        /// Map to target 
        /// </summary>
        public object MapToTarget(object o)
        {
            if (o == null) throw new ArgumentNullException(nameof(o));
            EntityName instance;
            try
            {
                instance = (EntityName)o;
            }
            catch (Exception e)
            {
                throw new ArgumentException(String.Format("Expected instance of {0}", typeof(EntityName)), "instance", e);
            }
            return this.MapToTarget(instance);
        }

        /// <summary>
        /// Maps an entity name to the entity name DB version
        /// </summary>
        /// <param name="instance">The instance to be mapped</param>
        /// <returns>The mapped entity name</returns>
        public DbEntityName MapToTarget(EntityName instance)
        {
            if (instance == null)
            {
                return null;
            }

            // ExternalKey is copied as it is, even when null. Only the keys and sequence ids below
            // are guarded.
            var retVal = new DbEntityName()
            {
                ExternalKey = instance.ExternalKey
            };

            // Each nullable key is copied only when set, so the row keeps its defaults otherwise,
            // and reading Value on an empty one would throw.
            if (instance.Key.HasValue) retVal.Key = instance.Key.Value;
            // The model's NameUseKey is stored as the row's UseConceptKey, and SourceEntityKey as
            // SourceKey.
            if (instance.NameUseKey.HasValue) retVal.UseConceptKey = instance.NameUseKey.Value;
            if (instance.SourceEntityKey.HasValue) retVal.SourceKey = instance.SourceEntityKey.Value;
            if (instance.EffectiveVersionSequenceId.HasValue) retVal.EffectiveVersionSequenceId = instance.EffectiveVersionSequenceId.Value;
            if (instance.ObsoleteVersionSequenceId.HasValue) retVal.ObsoleteVersionSequenceId = instance.ObsoleteVersionSequenceId.Value;

            return retVal;
        }

        /// <summary>
        /// Maps a DB entity name to an entity name
        /// </summary>
        /// <param name="instance">The instance to be mapped</param>
        /// <returns>The mapped entity name</returns>
        public EntityName MapToSource(DbEntityName instance)
        {
            if(instance == null)
            {
                return null;
            }

            // UseConceptKey maps back to NameUseKey and SourceKey to SourceEntityKey. Only the
            // obsolete sequence id is guarded.
            var retVal = new EntityName()
            {
                Key = instance.Key,
                NameUseKey = instance.UseConceptKey,
                ExternalKey = instance.ExternalKey,
                SourceEntityKey = instance.SourceKey,
                EffectiveVersionSequenceId = instance.EffectiveVersionSequenceId

            };
            // A row with no obsolete sequence id leaves the model property unset.
            if (instance.ObsoleteVersionSequenceId.HasValue) retVal.ObsoleteVersionSequenceId = instance.ObsoleteVersionSequenceId.Value;

            return retVal;
        }
    }
}
