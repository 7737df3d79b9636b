/*
 * Converts address components between the core model's EntityAddressComponent and the persistence
 * row DbEntityAddressComponent, in both directions. The object-typed MapToSource and MapToTarget
 * are the untyped entry points: they reject null, cast, and pass the object to the strongly typed
 * overloads that copy the fields. Each call builds a fresh instance. No state is shared besides
 * the mapper reference kept at construction.
 */
using TormeRo.Core.Model.Entities;
using TormeRo.Core.Model.Map.Builder;
using TormeRo.Persistence.Data.Model.Entities;
using System;

namespace TormeRo.Persistence.Data.ModelMap
{
    /// <summary>
    /// Model mapper for <see cref="EntityAddressComponent"/> to <see cref="DbEntityAddressComponent"/>
    /// </summary>
    public sealed class EntityAddressComponentToDbEntityAddressComponentModelMapper : IModelMapper, IModelMapper<EntityAddressComponent, DbEntityAddressComponent>
    {
        // Mapper
        private Core.Model.Map.ModelMapper m_mapper;

        /// <summary>
        /// Entity address component model mapper
        /// </summary>
        public EntityAddressComponentToDbEntityAddressComponentModelMapper(Core.Model.Map.ModelMapper mapper)
        {
            this.m_mapper = mapper;
        }

        /// <summary>
        /// Source type
        /// </summary>
        public Type SourceType
        {
            get
            {
                return typeof(EntityAddressComponent);
            }
        }

        /// <summary>
        /// Target type
        /// </summary>
        public Type TargetType
        {
            get
            {
                return typeof(DbEntityAddressComponent);
            }
        }

        /// <summary>
        /// Map <paramref name="o"/>  to source instance
        /// </summary>
        public object MapToSource(object o)
        {
            // The typed overloads return null for null, but this untyped entry point throws, so
            // what happens on null depends on which overload a caller reaches.
            if (o == null) throw new ArgumentNullException(nameof(o));
            DbEntityAddressComponent instance = null;
            try
            {
                instance = (DbEntityAddressComponent)o;
            }
            catch (Exception e)
            {
                // A wrong runtime type raises InvalidCastException from the cast; it is rewrapped
                // as ArgumentException, with the cast failure kept as the inner exception.
                throw new ArgumentException($"Expected instance of {typeof(DbEntityAddressComponent)}", nameof(instance), e);
            }
            // instance is statically a DbEntityAddressComponent, so this call binds to the typed
            // overload rather than recursing into this method.
            return this.MapToSource(instance);
        }
        /// <summary>
        /// Map <paramref name="o"/> to target
        /// </summary>
        public object MapToTarget(object o)
        {
            if (o == null) throw new ArgumentNullException(nameof(o));
            EntityAddressComponent instance = null;
            try
            {
                instance = (EntityAddressComponent)o;
            }
            catch (Exception e)
            {
                throw new ArgumentException($"Expected instance of {typeof(EntityAddressComponent)}", nameof(instance), e);
            }
            return this.MapToTarget(instance);
        }

        /// <summary>
        /// Maps the entity address component to database entity address component
        /// </summary>
        public DbEntityAddressComponent MapToTarget(EntityAddressComponent instance)
        {
            if (instance == null) return null;
            DbEntityAddressComponent retVal = new DbEntityAddressComponent();

            // Nullable keys are copied only when set. A null leaves the property at whatever a new
            // DbEntityAddressComponent starts with, so a missing key is never written as an
            // explicit value.
            if (instance.SourceEntityKey.HasValue) { retVal.SourceKey = instance.SourceEntityKey.Value; }
            retVal.Value = instance.Value;
            if (instance.Key.HasValue) { retVal.Key = instance.Key.Value; }
            if (instance.ComponentTypeKey.HasValue) { retVal.ComponentTypeKey = instance.ComponentTypeKey.Value; }
            retVal.OrderSequence = instance.OrderSequence;

            return retVal;
        }

        /// <summary>
        /// Maps the database entity address component to an entity address component
        /// </summary>
        public EntityAddressComponent MapToSource(DbEntityAddressComponent instance)
        {
            if (instance == null)
                return null;

            EntityAddressComponent retVal = new EntityAddressComponent();

            retVal.SourceEntityKey = instance.SourceKey;
            retVal.Value = instance.Value;
            retVal.Key = instance.Key;
            // On the way back only ComponentTypeKey is checked with HasValue. A null there leaves
            // the new EntityAddressComponent's own default in place, while SourceKey, Value, Key
            // and OrderSequence are assigned straight across.
            if (instance.ComponentTypeKey.HasValue) retVal.ComponentTypeKey = instance.ComponentTypeKey.Value;
            retVal.OrderSequence = instance.OrderSequence;

            return retVal;
        }
    }
}
