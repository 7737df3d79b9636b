/*
 * Converts addresses between the core EntityAddress and the persistence row DbEntityAddress in
 * both directions, copying the key, use concept, external key, source entity key and version
 * sequence bounds. The untyped MapToSource and MapToTarget check for null, cast, and pass the
 * object to the typed overloads. The typed overloads return null for null input and build a new
 * object on each call. The two directions are not mirror images: the fields checked with HasValue
 * differ, so a value that is null on one side may come back holding the other side's default.
 */
using TormeRo.Core.Model.Entities;
using TormeRo.Core.Model.Map.Builder;
using TormeRo.Persistence.Data.Model.Entities;
using System;

namespace TormeRo.Persistence.Data.ModelMap
{
    /// <summary>
    /// Represents a model mapper for <see cref="EntityAddress"/> to <see cref="DbEntityAddress"/>
    /// </summary>
    public sealed class EntityAddressToDbEntityAddressModelMapper : IModelMapper, IModelMapper<EntityAddress, DbEntityAddress>
    {
        // Mapper
        private Core.Model.Map.ModelMapper m_mapper;

        /// <summary>
        /// Entity address to db entity address model mapper
        /// </summary>
        public EntityAddressToDbEntityAddressModelMapper(Core.Model.Map.ModelMapper mapper)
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
                return typeof(EntityAddress);
            }
        }

        /// <summary>
        /// Target type
        /// </summary>
        public Type TargetType
        {
            get
            {
                return typeof(DbEntityAddress);
            }
        }

        /// <summary>
        /// Map <paramref name="o"/>  to source instance
        /// </summary>
        public object MapToSource(object o)
        {
            // Null is rejected here, while the typed overload would return null, so callers going
            // through the untyped interface must not pass null.
            if (o == null) throw new ArgumentNullException(nameof(o));
            DbEntityAddress instance = null;
            try
            {
                instance = (DbEntityAddress)o;
            }
            catch (Exception e)
            {
                // A failed cast is reported as ArgumentException, with the InvalidCastException as
                // its inner exception.
                throw new ArgumentException($"Expected instance of {typeof(DbEntityAddress)}", nameof(instance), e);
            }
            // Binds to the typed MapToSource(DbEntityAddress) because instance has that static
            // type.
            return this.MapToSource(instance);
        }
        /// <summary>
        /// Map <paramref name="o"/> to target
        /// </summary>
        public object MapToTarget(object o)
        {
            if (o == null) throw new ArgumentNullException(nameof(o));
            EntityAddress instance = null;
            try
            {
                instance = (EntityAddress)o;
            }
            catch (Exception e)
            {
                throw new ArgumentException($"Expected instance of {typeof(EntityAddress)}", nameof(instance), e);
            }
            return this.MapToTarget(instance);
        }

        /// <summary>
        /// Maps the entity address to database entity address
        /// </summary>
        public DbEntityAddress MapToTarget(EntityAddress instance)
        {
            if (instance == null) return null;
            DbEntityAddress retVal = new DbEntityAddress();

            if (instance.Key.HasValue) { retVal.Key = instance.Key.Value; }
            // The address use is stored under the row's UseConceptKey. When AddressUseKey is null
            // nothing is written, and the row keeps its starting value.
            if (instance.AddressUseKey.HasValue) { retVal.UseConceptKey = instance.AddressUseKey.Value; }
            retVal.ExternalKey = instance.ExternalKey;
            if (instance.SourceEntityKey.HasValue) { retVal.SourceKey = instance.SourceEntityKey.Value; }
            // Effective and obsolete version sequence ids are copied only when present. An address
            // with no ObsoleteVersionSequenceId leaves that row field as a new DbEntityAddress has
            // it.
            if (instance.EffectiveVersionSequenceId.HasValue) { retVal.EffectiveVersionSequenceId = instance.EffectiveVersionSequenceId.Value; }
            if (instance.ObsoleteVersionSequenceId.HasValue) { retVal.ObsoleteVersionSequenceId = instance.ObsoleteVersionSequenceId.Value; }

            return retVal;
        }

        /// <summary>
        /// Maps the database entity address to an entity address
        /// </summary>
        public EntityAddress MapToSource(DbEntityAddress instance)
        {
            if (instance == null)
                return null;

            EntityAddress retVal = new EntityAddress();

            retVal.Key = instance.Key;
            // UseConceptKey goes back to AddressUseKey without a HasValue check, so the row's
            // value is assigned directly, whatever it holds.
            retVal.AddressUseKey = instance.UseConceptKey;
            retVal.ExternalKey = instance.ExternalKey;
            retVal.SourceEntityKey = instance.SourceKey;
            retVal.EffectiveVersionSequenceId = instance.EffectiveVersionSequenceId;
            // Only ObsoleteVersionSequenceId is guarded here. If the row has none, the address
            // keeps its own default, while EffectiveVersionSequenceId above is copied straight.
            if (instance.ObsoleteVersionSequenceId.HasValue) retVal.ObsoleteVersionSequenceId = instance.ObsoleteVersionSequenceId.Value;

            return retVal;
        }
    }
}
