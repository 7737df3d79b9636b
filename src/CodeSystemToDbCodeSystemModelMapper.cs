/*
 * Converts code system records in both directions between the core CodeSystem domain type and the
 * DbCodeSystem persistence row. The object-typed entry points reject null, cast the argument to
 * the expected type and pass it to the typed overloads. Each typed overload builds a new object
 * and copies the name, identifier, domain, URL, version text, description and audit values across.
 * A nullable value on the side being read is written only when it holds a value, so an absent
 * value leaves the new object's constructed value in place. Each call reads no field of this
 * class.
 */
using TormeRo.Core.Model.Map.Builder;
using TormeRo.Persistence.Data.Model.Concepts;
using System;

namespace TormeRo.Persistence.Data.ModelMap
{
    /// <summary>
	/// Represents a model mapper
	/// </summary>
    public sealed class CodeSystemToDbCodeSystemModelMapper : IModelMapper<TormeRo.Core.Model.DataTypes.CodeSystem, TormeRo.Persistence.Data.Model.Concepts.DbCodeSystem>
    {

        private TormeRo.Core.Model.Map.ModelMapper m_mapper;

        public CodeSystemToDbCodeSystemModelMapper(TormeRo.Core.Model.Map.ModelMapper mapper)
        {
            // Stores the supplied mapper as given; no null check is made.
            this.m_mapper = mapper;
        }

        /// <summary>
        /// Get the source type
        /// </summary>
        public Type SourceType
        {
            // The domain type is the source side, so MapToSource returns a CodeSystem and
            // MapToTarget takes one.
            get { return typeof(TormeRo.Core.Model.DataTypes.CodeSystem); }
        }

        /// <summary>
        /// Target type
        /// </summary>
        public Type TargetType
        {
            // The persistence row is the target side: MapToTarget returns a DbCodeSystem and
            // MapToSource reads one.
            get { return typeof(TormeRo.Persistence.Data.Model.Concepts.DbCodeSystem); }
        }

        /// <summary>
        /// Map to the source
        /// </summary>
        public object MapToSource(object o)
        {
            // The untyped entry throws on null, while the typed overload it calls returns null for
            // null.
            if (o == null)
                throw new ArgumentNullException(nameof(o));
            TormeRo.Persistence.Data.Model.Concepts.DbCodeSystem obj = null;
            
            try
            {
                // A direct cast throws InvalidCastException on a wrong type. The handler below
                // wraps it as an ArgumentException that names the expected type and keeps the cast
                // failure as the inner exception.
                obj = (TormeRo.Persistence.Data.Model.Concepts.DbCodeSystem)o;
            }
            catch (Exception e)
            {
                throw new ArgumentException(string.Format("Expected instance of {0}", typeof(TormeRo.Persistence.Data.Model.Concepts.DbCodeSystem)), "instance", e);
            }
            // obj is statically a DbCodeSystem, so overload resolution picks the typed MapToSource
            // rather than calling this method again.
            return this.MapToSource(obj);
        }

        /// <summary>
        /// Map to the target
        /// </summary>
        public object MapToTarget(object o)
        {
            if (o == null)
                throw new ArgumentNullException(nameof(o));
            TormeRo.Core.Model.DataTypes.CodeSystem obj = null;
            
            try
            {
                // Same cast-and-wrap pattern as MapToSource, checking for the domain type.
                obj = (TormeRo.Core.Model.DataTypes.CodeSystem)o;
            }
            catch (Exception e)
            {
                throw new ArgumentException(string.Format("Expected instance of {0}", typeof(TormeRo.Core.Model.DataTypes.CodeSystem)), "instance", e);
            }
            // Resolves to the typed MapToTarget because obj is statically a CodeSystem.
            return this.MapToTarget(obj);
        }

        /// <summary>
		/// Map to target
		/// </summary>
		public TormeRo.Persistence.Data.Model.Concepts.DbCodeSystem MapToTarget(TormeRo.Core.Model.DataTypes.CodeSystem instance)
        {
            // Null in gives null out, so callers of the typed overload need not check first.
            if(instance == null)
                return default(TormeRo.Persistence.Data.Model.Concepts.DbCodeSystem);
            var retVal = new TormeRo.Persistence.Data.Model.Concepts.DbCodeSystem();
            // Key is copied only when set. A domain object with no key leaves the new row's key at
            // its constructed value.
            if(instance.Key.HasValue)
                retVal.Key = instance.Key.Value;
            // Strings are copied by reference with no presence check, so a null Name on the domain
            // side stays null on the row.
            retVal.Name = instance.Name;
            retVal.Oid = instance.Oid;
            retVal.Domain = instance.Domain;
            retVal.Url = instance.Url;
            retVal.VersionText = instance.VersionText;
            retVal.Description = instance.Description;
            // Each nullable audit value follows the key's rule. For example, an unset UpdatedTime
            // leaves the row's UpdatedTime untouched, and a set one is unwrapped with .Value.
            if(instance.UpdatedByKey.HasValue)
                retVal.UpdatedByKey = instance.UpdatedByKey.Value;
            if(instance.UpdatedTime.HasValue)
                retVal.UpdatedTime = instance.UpdatedTime.Value;
            if(instance.CreatedByKey.HasValue)
                retVal.CreatedByKey = instance.CreatedByKey.Value;
            if(instance.ObsoletedByKey.HasValue)
                retVal.ObsoletedByKey = instance.ObsoletedByKey.Value;
            // CreationTime is assigned without any presence check, unlike the other audit times
            // around it.
            retVal.CreationTime = instance.CreationTime;
            if(instance.ObsoletionTime.HasValue)
                retVal.ObsoletionTime = instance.ObsoletionTime.Value;
            return retVal;
        }

        /// <summary>
		/// Map to source
		/// </summary>
		public TormeRo.Core.Model.DataTypes.CodeSystem MapToSource(TormeRo.Persistence.Data.Model.Concepts.DbCodeSystem instance)
        {
            if(instance == null)
                return default(TormeRo.Core.Model.DataTypes.CodeSystem);
            var retVal = new TormeRo.Core.Model.DataTypes.CodeSystem();
            // Key and CreatedByKey are assigned straight from the row. Only the update and
            // obsoletion values are checked for presence before copying.
            retVal.Key = instance.Key;
            retVal.Name = instance.Name;
            retVal.Oid = instance.Oid;
            retVal.Domain = instance.Domain;
            retVal.Url = instance.Url;
            retVal.VersionText = instance.VersionText;
            retVal.Description = instance.Description;
            if(instance.UpdatedByKey.HasValue)
                retVal.UpdatedByKey = instance.UpdatedByKey.Value;
            if(instance.UpdatedTime.HasValue)
                retVal.UpdatedTime = instance.UpdatedTime.Value;
            retVal.CreatedByKey = instance.CreatedByKey;
            if(instance.ObsoletedByKey.HasValue)
                retVal.ObsoletedByKey = instance.ObsoletedByKey.Value;
            // CreationTime always flows back unconditionally, mirroring MapToTarget.
            retVal.CreationTime = instance.CreationTime;
            if(instance.ObsoletionTime.HasValue)
                retVal.ObsoletionTime = instance.ObsoletionTime.Value;
            return retVal;
        }
	}

}
