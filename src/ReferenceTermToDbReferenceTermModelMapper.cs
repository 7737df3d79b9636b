/*
 * Converts reference terms in both directions between the core ReferenceTerm type and the
 * DbReferenceTerm row. The object-typed entry points reject null, cast to the expected type and
 * delegate to the typed overloads, which return null for null input. Each overload copies the key,
 * the owning code system key, the mnemonic and the audit values into a new object. Toward the row,
 * every nullable value is written only when present. Toward the domain, Key, CodeSystemKey,
 * Mnemonic, CreatedByKey and CreationTime are assigned directly, and only the update and
 * obsoletion values are checked.
 */
using TormeRo.Core.Model.Map.Builder;
using TormeRo.Persistence.Data.Model.Concepts;
using System;

namespace TormeRo.Persistence.Data.ModelMap
{
    /// <summary>
	/// Represents a model mapper
	/// </summary>
    public sealed class ReferenceTermToDbReferenceTermModelMapper : IModelMapper<TormeRo.Core.Model.DataTypes.ReferenceTerm, TormeRo.Persistence.Data.Model.Concepts.DbReferenceTerm>
    {

        private TormeRo.Core.Model.Map.ModelMapper m_mapper;

        public ReferenceTermToDbReferenceTermModelMapper(TormeRo.Core.Model.Map.ModelMapper mapper)
        {
            // Stores the supplied mapper as given; nothing validates it.
            this.m_mapper = mapper;
        }

        /// <summary>
        /// Get the source type
        /// </summary>
        public Type SourceType
        {
            // The domain term is the source side; MapToSource produces it.
            get { return typeof(TormeRo.Core.Model.DataTypes.ReferenceTerm); }
        }

        /// <summary>
        /// Target type
        /// </summary>
        public Type TargetType
        {
            // The row is the target side; MapToTarget produces it.
            get { return typeof(TormeRo.Persistence.Data.Model.Concepts.DbReferenceTerm); }
        }

        /// <summary>
        /// Map to the source
        /// </summary>
        public object MapToSource(object o)
        {
            // Throws for null, whereas the typed overload returns null.
            if (o == null)
                throw new ArgumentNullException(nameof(o));
            TormeRo.Persistence.Data.Model.Concepts.DbReferenceTerm obj = null;
            
            try
            {
                // A failed cast is rethrown below as an ArgumentException naming DbReferenceTerm,
                // with the original exception as its inner exception.
                obj = (TormeRo.Persistence.Data.Model.Concepts.DbReferenceTerm)o;
            }
            catch (Exception e)
            {
                throw new ArgumentException(string.Format("Expected instance of {0}", typeof(TormeRo.Persistence.Data.Model.Concepts.DbReferenceTerm)), "instance", e);
            }
            // Resolves to the typed MapToSource through obj's static type.
            return this.MapToSource(obj);
        }

        /// <summary>
        /// Map to the target
        /// </summary>
        public object MapToTarget(object o)
        {
            if (o == null)
                throw new ArgumentNullException(nameof(o));
            TormeRo.Core.Model.DataTypes.ReferenceTerm obj = null;
            
            try
            {
                // Same cast-and-wrap handling for the domain type.
                obj = (TormeRo.Core.Model.DataTypes.ReferenceTerm)o;
            }
            catch (Exception e)
            {
                throw new ArgumentException(string.Format("Expected instance of {0}", typeof(TormeRo.Core.Model.DataTypes.ReferenceTerm)), "instance", e);
            }
            // Resolves to the typed MapToTarget through obj's static type.
            return this.MapToTarget(obj);
        }

        /// <summary>
		/// Map to target
		/// </summary>
		public TormeRo.Persistence.Data.Model.Concepts.DbReferenceTerm MapToTarget(TormeRo.Core.Model.DataTypes.ReferenceTerm instance)
        {
            // Null input yields a null row.
            if(instance == null)
                return default(TormeRo.Persistence.Data.Model.Concepts.DbReferenceTerm);
            var retVal = new TormeRo.Persistence.Data.Model.Concepts.DbReferenceTerm();
            // Key and CodeSystemKey are copied only when present. A term with no CodeSystemKey
            // leaves the row's value at its constructed default.
            if(instance.Key.HasValue)
                retVal.Key = instance.Key.Value;
            if(instance.CodeSystemKey.HasValue)
                retVal.CodeSystemKey = instance.CodeSystemKey.Value;
            // Mnemonic is copied by reference, null included.
            retVal.Mnemonic = instance.Mnemonic;
            // Each audit value is unwrapped only when set; unset ones leave the row untouched.
            if(instance.UpdatedByKey.HasValue)
                retVal.UpdatedByKey = instance.UpdatedByKey.Value;
            if(instance.UpdatedTime.HasValue)
                retVal.UpdatedTime = instance.UpdatedTime.Value;
            if(instance.CreatedByKey.HasValue)
                retVal.CreatedByKey = instance.CreatedByKey.Value;
            if(instance.ObsoletedByKey.HasValue)
                retVal.ObsoletedByKey = instance.ObsoletedByKey.Value;
            // CreationTime is copied with no presence check.
            retVal.CreationTime = instance.CreationTime;
            if(instance.ObsoletionTime.HasValue)
                retVal.ObsoletionTime = instance.ObsoletionTime.Value;
            return retVal;
        }

        /// <summary>
		/// Map to source
		/// </summary>
		public TormeRo.Core.Model.DataTypes.ReferenceTerm MapToSource(TormeRo.Persistence.Data.Model.Concepts.DbReferenceTerm instance)
        {
            // A null row yields a null term.
            if(instance == null)
                return default(TormeRo.Core.Model.DataTypes.ReferenceTerm);
            var retVal = new TormeRo.Core.Model.DataTypes.ReferenceTerm();
            // Key, CodeSystemKey and Mnemonic are assigned straight from the row.
            retVal.Key = instance.Key;
            retVal.CodeSystemKey = instance.CodeSystemKey;
            retVal.Mnemonic = instance.Mnemonic;
            if(instance.UpdatedByKey.HasValue)
                retVal.UpdatedByKey = instance.UpdatedByKey.Value;
            if(instance.UpdatedTime.HasValue)
                retVal.UpdatedTime = instance.UpdatedTime.Value;
            // CreatedByKey is assigned directly, unlike the guarded update and obsoletion values
            // around it.
            retVal.CreatedByKey = instance.CreatedByKey;
            if(instance.ObsoletedByKey.HasValue)
                retVal.ObsoletedByKey = instance.ObsoletedByKey.Value;
            // CreationTime copies across unconditionally in both directions.
            retVal.CreationTime = instance.CreationTime;
            if(instance.ObsoletionTime.HasValue)
                retVal.ObsoletionTime = instance.ObsoletionTime.Value;
            return retVal;
        }
	}

}
