/*
 * Converts entity extensions between the core EntityExtension model and the DbEntityExtension
 * persistence record, in both directions. The object-typed MapToSource and MapToTarget check for
 * null and cast, then delegate to the typed overloads. Those overloads create a new object and
 * copy fields one by one. The extension payload travels as ExtensionValueData on the model side
 * and as Value on the record side. The effective and obsolete version sequence ids are carried
 * across both ways.
 */
using System;
using TormeRo.Core.Model.Map.Builder;
using TormeRo.Core.Model;
using TormeRo.Core.Model.Entities;
using TormeRo.Core.Model.DataTypes;
using TormeRo.Persistence.Data.Model.Extensibility;

namespace TormeRo.Persistence.Data.ModelMap
{
    public sealed class EntityExtensionToDbEntityExtensionModelMapper : IModelMapper, IModelMapper<EntityExtension, DbEntityExtension>
    {
        private TormeRo.Core.Model.Map.ModelMapper m_mapper;
        public EntityExtensionToDbEntityExtensionModelMapper(TormeRo.Core.Model.Map.ModelMapper mapper)
        {
            m_mapper = mapper;
        }
        public Type SourceType => typeof(EntityExtension);
        public Type TargetType => typeof(DbEntityExtension);
        /// <summary>
        /// Passing null throws ArgumentNullException, whereas the typed overload returns null. A
        /// non-DbEntityExtension argument is rethrown as ArgumentException naming the expected
        /// type.
        /// </summary>
        public Object MapToSource(Object o)
        {
            if (o == null) throw new ArgumentNullException(nameof(o));
            DbEntityExtension instance;
            try
            {
                instance = (DbEntityExtension)o;
            }
            catch (Exception e)
            {    
                throw new ArgumentException(String.Format("Expected instance of {0}", typeof(DbEntityExtension)), nameof(instance), e);
            }
            return this.MapToSource(instance);
        }
        public Object MapToTarget(Object o)
        {
            if (o == null) throw new ArgumentNullException(nameof(o));
            EntityExtension instance;
            try
            {
                instance = (EntityExtension)o;
            }
            catch (Exception e)
            {
                throw new ArgumentException(String.Format("Expected instance of {0}", typeof(EntityExtension)), nameof(instance), e);
            }
            return this.MapToTarget(instance);
        }

        /// <summary>
        /// Optional keys and sequence ids are copied only when present. For example, a model with
        /// no ObsoleteVersionSequenceId leaves that record property as the DbEntityExtension
        /// constructor set it. The payload is assigned unconditionally, without conversion.
        /// </summary>
        public DbEntityExtension MapToTarget(EntityExtension instance)
        {
            if (instance == null) return null;
            var retVal = new DbEntityExtension
            {   } ;
if (instance.Key.HasValue )
{ retVal.Key = instance.Key.Value  ; } ;
if (instance.SourceEntityKey.HasValue )
{ retVal.SourceKey = instance.SourceEntityKey.Value  ; } ;
if (instance.ExtensionTypeKey.HasValue )
{ retVal.ExtensionTypeKey = instance.ExtensionTypeKey.Value  ; } ;
retVal.Value = instance.ExtensionValueData;
if (instance.EffectiveVersionSequenceId.HasValue )
{ retVal.EffectiveVersionSequenceId = instance.EffectiveVersionSequenceId.Value  ; } ;
if (instance.ObsoleteVersionSequenceId.HasValue )
{ retVal.ObsoleteVersionSequenceId = instance.ObsoleteVersionSequenceId.Value  ; } ;
            return retVal;
        }
            /// <summary>
            /// Most fields are assigned straight across. Only ObsoleteVersionSequenceId is guarded,
            /// so the model's property is set only when the record holds a value.
            /// </summary>
            public EntityExtension MapToSource(DbEntityExtension instance)
        {
            if (instance == null) return null;
            var retVal = new EntityExtension
            {   } ;
retVal.Key = instance.Key;
retVal.SourceEntityKey = instance.SourceKey;
retVal.ExtensionTypeKey = instance.ExtensionTypeKey;
retVal.ExtensionValueData = instance.Value;
retVal.EffectiveVersionSequenceId = instance.EffectiveVersionSequenceId;
if (instance.ObsoleteVersionSequenceId != null )
{ retVal.ObsoleteVersionSequenceId = instance.ObsoleteVersionSequenceId.Value  ; } ;
            return retVal;
        }
    }
}
