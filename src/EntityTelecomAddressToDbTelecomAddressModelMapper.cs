/*
 * Converts telecom addresses between the core EntityTelecomAddress model and the DbTelecomAddress
 * persistence record, in both directions. The untyped MapToSource and MapToTarget guard against
 * null and wrong types, then pass the cast value to their typed counterparts. Those counterparts
 * create a new object and copy fields one by one. The model's AddressUseKey is stored as
 * TelecomUseKey and SourceEntityKey as SourceKey. The address value and external key are carried
 * unchanged.
 */
using System;
using TormeRo.Core.Model.Map.Builder;
using TormeRo.Core.Model;
using TormeRo.Core.Model.Entities;
using TormeRo.Persistence.Data.Model.Entities;

namespace TormeRo.Persistence.Data.ModelMap
{
    public sealed class EntityTelecomAddressToDbTelecomAddressModelMapper : IModelMapper, IModelMapper<EntityTelecomAddress, DbTelecomAddress>
    {
        private TormeRo.Core.Model.Map.ModelMapper m_mapper;
        public EntityTelecomAddressToDbTelecomAddressModelMapper(TormeRo.Core.Model.Map.ModelMapper mapper)
        {
            m_mapper = mapper;
        }
        public Type SourceType => typeof(EntityTelecomAddress);
        public Type TargetType => typeof(DbTelecomAddress);
        /// <summary>
        /// Null throws ArgumentNullException. A non-DbTelecomAddress argument causes an
        /// InvalidCastException, which is wrapped in ArgumentException naming the expected type.
        /// </summary>
        public Object MapToSource(Object o)
        {
            if (o == null) throw new ArgumentNullException(nameof(o));
            DbTelecomAddress instance;
            try
            {
                instance = (DbTelecomAddress)o;
            }
            catch (Exception e)
            {    
                throw new ArgumentException(String.Format("Expected instance of {0}", typeof(DbTelecomAddress)), nameof(instance), e);
            }
            return this.MapToSource(instance);
        }
        public Object MapToTarget(Object o)
        {
            if (o == null) throw new ArgumentNullException(nameof(o));
            EntityTelecomAddress instance;
            try
            {
                instance = (EntityTelecomAddress)o;
            }
            catch (Exception e)
            {
                throw new ArgumentException(String.Format("Expected instance of {0}", typeof(EntityTelecomAddress)), nameof(instance), e);
            }
            return this.MapToTarget(instance);
        }

        /// <summary>
        /// Nullable keys and sequence ids are written only when set, while Value and ExternalKey
        /// are assigned even when null. For example, take a model with Key and AddressUseKey set
        /// but TypeConceptKey null. It yields a record with Key and TelecomUseKey filled, and
        /// TypeConceptKey left as DbTelecomAddress initialises it.
        /// </summary>
        public DbTelecomAddress MapToTarget(EntityTelecomAddress instance)
        {
            if (instance == null) return null;
            var retVal = new DbTelecomAddress
            {   } ;
if (instance.Key.HasValue )
{ retVal.Key = instance.Key.Value  ; } ;
if (instance.AddressUseKey.HasValue )
{ retVal.TelecomUseKey = instance.AddressUseKey.Value  ; } ;
if (instance.TypeConceptKey.HasValue )
{ retVal.TypeConceptKey = instance.TypeConceptKey.Value  ; } ;
retVal.Value = instance.Value;
retVal.ExternalKey = instance.ExternalKey;
if (instance.SourceEntityKey.HasValue )
{ retVal.SourceKey = instance.SourceEntityKey.Value  ; } ;
if (instance.EffectiveVersionSequenceId.HasValue )
{ retVal.EffectiveVersionSequenceId = instance.EffectiveVersionSequenceId.Value  ; } ;
if (instance.ObsoleteVersionSequenceId.HasValue )
{ retVal.ObsoleteVersionSequenceId = instance.ObsoleteVersionSequenceId.Value  ; } ;
            return retVal;
        }
            /// <summary>
            /// TypeConceptKey and ObsoleteVersionSequenceId are copied only when the record has
            /// them. Everything else is assigned directly, including TelecomUseKey into
            /// AddressUseKey.
            /// </summary>
            public EntityTelecomAddress MapToSource(DbTelecomAddress instance)
        {
            if (instance == null) return null;
            var retVal = new EntityTelecomAddress
            {   } ;
retVal.Key = instance.Key;
retVal.AddressUseKey = instance.TelecomUseKey;
if (instance.TypeConceptKey != null )
{ retVal.TypeConceptKey = instance.TypeConceptKey.Value  ; } ;
retVal.Value = instance.Value;
retVal.ExternalKey = instance.ExternalKey;
retVal.SourceEntityKey = instance.SourceKey;
retVal.EffectiveVersionSequenceId = instance.EffectiveVersionSequenceId;
if (instance.ObsoleteVersionSequenceId != null )
{ retVal.ObsoleteVersionSequenceId = instance.ObsoleteVersionSequenceId.Value  ; } ;
            return retVal;
        }
    }
}
