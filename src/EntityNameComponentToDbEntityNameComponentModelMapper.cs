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
    /// Model mapper for entity name component to db entity name component
    /// </summary>
    public sealed class EntityNameComponentToDbEntityNameComponentModelMapper : IModelMapper, IModelMapper<EntityNameComponent, DbEntityNameComponent>
    {
        /// <summary>
        /// Mapper
        /// </summary>
        private ModelMapper m_mapper;

        /// <summary>
        /// Creates a new model mapper
        /// </summary>
        public EntityNameComponentToDbEntityNameComponentModelMapper(ModelMapper mapper)
        {
            this.m_mapper = mapper;
        }
        /// <summary>
        /// Gets the source type
        /// </summary>
        public Type SourceType { get { return typeof(EntityNameComponent); } }
        /// <summary>
        /// Gets the target type
        /// </summary>
        public Type TargetType { get { return typeof(DbEntityNameComponent); } }

        /// <summary>
        /// Maps to source
        /// </summary>
        public object MapToSource(object o)
        {
            // Null input throws here, while the typed overloads return null.
            if (o == null) throw new ArgumentNullException(nameof(o));
            DbEntityNameComponent instance;
            try
            {
                // A wrong runtime type fails the cast and is reported as an ArgumentException
                // carrying the cast error.
                instance = (DbEntityNameComponent)o;
            }
            catch (Exception e)
            {
                throw new ArgumentException(String.Format("Expected instance of {0}", typeof(DbEntityNameComponent)), "instance", e);
            }
            return this.MapToSource(instance);
        }

        /// <summary>
        /// Map to target 
        /// </summary>
        public object MapToTarget(object o)
        {
            if (o == null) throw new ArgumentNullException(nameof(o));
            EntityNameComponent instance;
            try
            {
                instance = (EntityNameComponent)o;
            }
            catch (Exception e)
            {
                throw new ArgumentException(String.Format("Expected instance of {0}", typeof(EntityNameComponent)), "instance", e);
            }
            return this.MapToTarget(instance);
        }

        /// <summary>
        /// Maps an entity name component to the entity name component DB version
        /// </summary>
        /// <param name="instance">The instance to be mapped</param>
        /// <returns>The mapped entity name component</returns>
        public DbEntityNameComponent MapToTarget(EntityNameComponent instance)
        {
            if (instance == null)
            {
                return null;
            }

            // Value is copied as it is, even when null or empty.
            var retVal = new DbEntityNameComponent()
            {
                Value = instance.Value
            };

            // Nullable keys are copied only when set. Unset ones keep the row's defaults, and
            // reading Value on an empty nullable would throw.
            if (instance.SourceEntityKey.HasValue) retVal.SourceKey = instance.SourceEntityKey.Value;
            if (instance.Key.HasValue) retVal.Key = instance.Key.Value;
            if (instance.ComponentTypeKey.HasValue) retVal.ComponentTypeKey = instance.ComponentTypeKey.Value;
            // OrderSequence is always copied, in both directions, so a component's ordering value
            // survives the round trip.
            retVal.OrderSequence = instance.OrderSequence;

            return retVal;
        }

        /// <summary>
        /// Maps a DB entity name component to an entity name component
        /// </summary>
        /// <param name="instance">The instance to be mapped</param>
        /// <returns>The mapped entity name component</returns>
        public EntityNameComponent MapToSource(DbEntityNameComponent instance)
        {
            if(instance == null)
            {
                return null;
            }

            // SourceKey, Key and OrderSequence are assigned straight across, with SourceKey
            // becoming SourceEntityKey. Only ComponentTypeKey is guarded.
            var retVal = new EntityNameComponent()
            {
                SourceEntityKey = instance.SourceKey,
                Value = instance.Value,
                Key = instance.Key,
                OrderSequence = instance.OrderSequence
            };
            // A row without a component type key leaves the model property unset.
            if (instance.ComponentTypeKey.HasValue) retVal.ComponentTypeKey = instance.ComponentTypeKey.Value;

            return retVal;
        }
    }
}
