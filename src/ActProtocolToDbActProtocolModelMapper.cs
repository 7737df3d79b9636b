/*
 * Converts act protocol records both ways between the core ActProtocol model and the DbActProtocol
 * persistence row. The untyped MapToSource and MapToTarget overloads reject null, cast the
 * argument and pass it to the typed overloads. The typed overloads build a fresh object and copy
 * fields one by one. Nullable keys and times are copied to the row only when they hold a value.
 * The ModelMapper given to the constructor is kept in a field.
 */
using TormeRo.Core.Model;
using TormeRo.Core.Model.Acts;
using TormeRo.Core.Model.DataTypes;
using TormeRo.Core.Model.Entities;
using TormeRo.Core.Model.Map;
using TormeRo.Core.Model.Map.Builder;
using System;

namespace TormeRo.Persistence.Data.ModelMap
{
    /// <summary>
    /// Model map for act protocols
    /// </summary>
    public sealed class ActProtocolToDbActProtocolModelMapper : IModelMapper, IModelMapper<ActProtocol, Model.Acts.DbActProtocol>
    {
        /// <summary>
        /// Set once by the constructor from the caller's ModelMapper.
        /// </summary>
        private ModelMapper m_mapper;

        /// <summary>
        /// Create mapper
        /// </summary>
        public ActProtocolToDbActProtocolModelMapper(ModelMapper mapper)
        {
            this.m_mapper = mapper;
        }

        /// <summary>
        /// Source type
        /// </summary>
        public Type SourceType => typeof(Core.Model.Acts.ActProtocol);

        /// <summary>
        /// Target type
        /// </summary>
        public Type TargetType => typeof(Model.Acts.DbActProtocol);

        /// <summary>
        /// Map target to source
        /// </summary>
        public object MapToSource(object o)
        {
            // Null is refused with ArgumentNullException here, while the typed overload returns
            // null for null input.
            if (o == null)
                throw new ArgumentNullException(nameof(o));
            Model.Acts.DbActProtocol obj;
            try
            {
                // A wrong runtime type makes this cast throw InvalidCastException, which is
                // rethrown below as an ArgumentException naming the expected type, with the cast
                // error as inner exception.
                obj = (Model.Acts.DbActProtocol)o;
            }
            catch (Exception e)
            {
                throw new ArgumentException(string.Format("Expected instance of {0}", typeof(Model.Acts.DbActProtocol)), "instance", e);
            }
            // obj has the static type DbActProtocol, so overload resolution picks the typed
            // MapToSource and does not call this method again.
            return this.MapToSource(obj);
        }

        /// <summary>
        /// Map the source to the target
        /// </summary>
        public object MapToTarget(object o)
        {
            if (o == null)
                throw new ArgumentNullException(nameof(o));
            Core.Model.Acts.ActProtocol obj;
            try
            {
                obj = (Core.Model.Acts.ActProtocol)o;
            }
            catch (Exception e)
            {
                throw new ArgumentException(string.Format("Expected instance of {0}", typeof(Core.Model.Acts.ActProtocol)), "instance", e);
            }
            return this.MapToTarget(obj);
        }

        /// <summary>
        /// Map <see cref="Core.Model.Acts.ActProtocol" /> to <see cref="Model.Acts.DbActProtocol"/>
        /// </summary>
        public Model.Acts.DbActProtocol MapToTarget(Core.Model.Acts.ActProtocol instance)
        {
            // Instance is unspecified
            if (instance == null)
                return null;
            
            // The row starts with its constructor defaults and is filled field by field below.
            Model.Acts.DbActProtocol retVal = new Model.Acts.DbActProtocol();
            // Guarded copy, e.g. a null Key leaves retVal.Key at its initial value, and a Key
            // holding a Guid copies that Guid.
            if(instance.Key.HasValue)
            {
                retVal.Key = instance.Key.Value;
            }
            if(instance.ProtocolKey.HasValue)
            {
                retVal.ProtocolKey = instance.ProtocolKey.Value;
            }
            // SourceEntityKey on the model is stored as SourceKey on the row.
            if(instance.SourceEntityKey.HasValue)
            {
                retVal.SourceKey = instance.SourceEntityKey.Value;
            }
            // StateData is copied as it is, with no null check.
            retVal.State = instance.StateData;
            if(instance.NotBefore.HasValue)
            {
                retVal.NotBefore = instance.NotBefore.Value;
            }
            if(instance.NotAfter.HasValue)
            {
                retVal.NotAfter = instance.NotAfter.Value;
            }
            // Sequence and Version are copied without any condition in both directions.
            retVal.Sequence = instance.Sequence;
            retVal.Version = instance.Version;
            return retVal;
        }

        /// <summary>
        /// Map <see cref="Model.Acts.DbActProtocol"/> to <see cref="Core.Model.Acts.ActProtocol"/>
        /// </summary>
        public Core.Model.Acts.ActProtocol MapToSource(Model.Acts.DbActProtocol instance)
        {
            // Instance is unspecified
            if (instance == null)
                return null;

            var retVal = new Core.Model.Acts.ActProtocol();
            // The keys are assigned straight across without a HasValue test, and SourceKey goes
            // back into SourceEntityKey.
            retVal.Key = instance.Key;
            retVal.ProtocolKey = instance.ProtocolKey;
            retVal.SourceEntityKey = instance.SourceKey;
            retVal.StateData = instance.State;
            // NotBefore and NotAfter stay guarded, so a null column leaves the model's property as
            // constructed.
            if(instance.NotBefore.HasValue)
            {
                retVal.NotBefore = instance.NotBefore.Value;
            }
            if(instance.NotAfter.HasValue)
            {
                retVal.NotAfter = instance.NotAfter.Value;
            }
            retVal.Sequence = instance.Sequence;
            retVal.Version = instance.Version;
            return retVal;
        }
    }
}
