/*
 * Converts a Protocol business object to and from its DbProtocol persistence row, copying the key,
 * name, Oid and the creation and obsoletion audit fields one by one. The object-typed MapToSource
 * and MapToTarget check and cast their argument, then hand off to the strongly typed overloads,
 * which copy the fields. SourceType and TargetType fix the pair, so a caller that picks a mapper
 * by type gets this one for exactly Protocol and DbProtocol.
 */
using System;
using TormeRo.Core.Model.Acts;
using TormeRo.Core.Model.Map.Builder;
using TormeRo.Persistence.Data.Model.Acts;
namespace TormeRo.Persistence.Data.ModelMap
{
    /// <summary>
    /// Represents a model mapper between model <see cref="Protocol"/> and <see cref="DbProtocol"/>
    /// </summary>
    public sealed class ProtocolToDbProtocolModelMapper : IModelMapper, IModelMapper<Protocol, DbProtocol>
    {

        TormeRo.Core.Model.Map.ModelMapper m_mapper = null;

        /// <summary>
        /// Creates the specified 
        /// </summary>
        public ProtocolToDbProtocolModelMapper(TormeRo.Core.Model.Map.ModelMapper mapper)
        {
            this.m_mapper = mapper;
        }
        #region IModelMapper implementation

        /// <summary>
        /// Get the source type
        /// </summary>
        public Type SourceType { get { return typeof(Protocol); } }

        /// <summary>
        /// Gets the target type
        /// </summary>
        public Type TargetType { get { return typeof(DbProtocol); } }

        /// <summary>
        /// Map <see cref="DbProtocol"/> to <see cref="Protocol"/>
        /// </summary>
        public object MapToSource(object o)
        {
            // Null is rejected here with ArgumentNullException, while the typed overload this
            // forwards to would simply return null for it.
            if (o == null)
                throw new ArgumentNullException(nameof(o));
            DbProtocol instance;
            try
            {
                // An object of any other type makes this cast throw, and the catch rethrows that
                // as ArgumentException with the cast error kept as the inner exception.
                instance = (DbProtocol)o;
            }
            catch (Exception e)
            {
                throw new ArgumentException($"Expected instance of {typeof(DbProtocol)}", "instance", e);
            }
            // Because instance is declared as DbProtocol, overload resolution calls the typed
            // MapToSource below instead of recursing into this method.
            return this.MapToSource(instance);
        }

        /// <summary>
        /// Map <see cref="Protocol"/> to <see cref="DbProtocol"/>
        /// </summary>
        public object MapToTarget(object o)
        {
            if (o == null)
                throw new ArgumentNullException(nameof(o));
            Protocol instance;
            try
            {
                instance = (Protocol)o;
            }
            catch (Exception e)
            {
                throw new ArgumentException($"Expected instance of {typeof(Protocol)}", "instance", e);
            }
            return this.MapToTarget(instance);
        }
        #endregion

        /// <summary>
        /// Map <see cref="Protocol"/> to <see cref="DbProtocol"/>
        /// </summary>
        public DbProtocol MapToTarget(Protocol instance)
        {
            if (instance == null)
                return null;
            var retVal = new DbProtocol();
            // Nullable values are copied only when set, so a Protocol without a Key yields a
            // DbProtocol whose Key keeps whatever value a new DbProtocol starts with.
            if (instance.Key.HasValue)
            {
                retVal.Key = instance.Key.Value;
            }
            retVal.Name = instance.Name;
            retVal.Oid = instance.Oid;
            if (instance.CreatedByKey.HasValue)
            {
                retVal.CreatedByKey = instance.CreatedByKey.Value;
            }
            if (instance.ObsoletedByKey.HasValue)
            {
                retVal.ObsoletedByKey = instance.ObsoletedByKey.Value;
            }
            // CreationTime is assigned directly, with no presence check.
            retVal.CreationTime = instance.CreationTime;
            if (instance.ObsoletionTime.HasValue)
            {
                retVal.ObsoletionTime = instance.ObsoletionTime.Value;
            }
            return retVal;
        }

        /// <summary>
        /// Map <see cref="DbProtocol"/> to <see cref="Protocol"/>
        /// </summary>
        public Protocol MapToSource(DbProtocol instance)
        {
            if (instance == null)
                return null;
            var retVal = new Protocol();
            // Key and CreatedByKey are assigned straight across here, and only ObsoletedByKey and
            // ObsoletionTime are guarded, since the row exposes those two through HasValue.
            retVal.Key = instance.Key;
            retVal.Name = instance.Name;
            retVal.Oid = instance.Oid;
            retVal.CreatedByKey = instance.CreatedByKey;
            if (instance.ObsoletedByKey.HasValue)
            {
                retVal.ObsoletedByKey = instance.ObsoletedByKey.Value;
            }
            retVal.CreationTime = instance.CreationTime;
            if (instance.ObsoletionTime.HasValue)
            {
                retVal.ObsoletionTime = instance.ObsoletionTime.Value;
            }
            return retVal;
        }
    }
}
