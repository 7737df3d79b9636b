/*
 * Converts concept relationship type definitions in both directions between the core
 * ConceptRelationshipType and the DbConceptRelationshipType row. The object-typed entry points
 * reject null, cast to the expected type and delegate to the typed overloads, which return null
 * for null input. Each typed overload builds a new object and copies Name and Mnemonic first, then
 * the key and audit values. Toward the row, every nullable value is written only when present.
 * Toward the domain, Key, CreatedByKey and CreationTime are assigned directly, and the update and
 * obsoletion values are checked first.
 */
using TormeRo.Core.Model.Map.Builder;
using TormeRo.Persistence.Data.Model.Concepts;
using System;

namespace TormeRo.Persistence.Data.ModelMap
{
    /// <summary>
	/// Represents a model mapper
	/// </summary>
    public sealed class ConceptRelationshipTypeToDbConceptRelationshipTypeModelMapper : IModelMapper<TormeRo.Core.Model.DataTypes.ConceptRelationshipType, TormeRo.Persistence.Data.Model.Concepts.DbConceptRelationshipType>
    {

        private TormeRo.Core.Model.Map.ModelMapper m_mapper;

        public ConceptRelationshipTypeToDbConceptRelationshipTypeModelMapper(TormeRo.Core.Model.Map.ModelMapper mapper)
        {
            // Stores the supplied mapper as given, without validation.
            this.m_mapper = mapper;
        }

        /// <summary>
        /// Get the source type
        /// </summary>
        public Type SourceType
        {
            // The domain type is the source side; MapToSource builds one from a row.
            get { return typeof(TormeRo.Core.Model.DataTypes.ConceptRelationshipType); }
        }

        /// <summary>
        /// Target type
        /// </summary>
        public Type TargetType
        {
            // The row type is the target side; MapToTarget builds one from a domain object.
            get { return typeof(TormeRo.Persistence.Data.Model.Concepts.DbConceptRelationshipType); }
        }

        /// <summary>
        /// Map to the source
        /// </summary>
        public object MapToSource(object o)
        {
            // Throws for null, unlike the typed overload, which returns null.
            if (o == null)
                throw new ArgumentNullException(nameof(o));
            TormeRo.Persistence.Data.Model.Concepts.DbConceptRelationshipType obj = null;
            
            try
            {
                // A failed cast surfaces below as an ArgumentException naming the expected row
                // type, with the cast failure as its inner exception.
                obj = (TormeRo.Persistence.Data.Model.Concepts.DbConceptRelationshipType)o;
            }
            catch (Exception e)
            {
                throw new ArgumentException(string.Format("Expected instance of {0}", typeof(TormeRo.Persistence.Data.Model.Concepts.DbConceptRelationshipType)), "instance", e);
            }
            // Resolves to the typed overload because obj is statically DbConceptRelationshipType.
            return this.MapToSource(obj);
        }

        /// <summary>
        /// Map to the target
        /// </summary>
        public object MapToTarget(object o)
        {
            if (o == null)
                throw new ArgumentNullException(nameof(o));
            TormeRo.Core.Model.DataTypes.ConceptRelationshipType obj = null;
            
            try
            {
                // Same cast-and-wrap handling for the domain type.
                obj = (TormeRo.Core.Model.DataTypes.ConceptRelationshipType)o;
            }
            catch (Exception e)
            {
                throw new ArgumentException(string.Format("Expected instance of {0}", typeof(TormeRo.Core.Model.DataTypes.ConceptRelationshipType)), "instance", e);
            }
            // Calls the typed MapToTarget, chosen by obj's static type.
            return this.MapToTarget(obj);
        }

        /// <summary>
		/// Map to target
		/// </summary>
		public TormeRo.Persistence.Data.Model.Concepts.DbConceptRelationshipType MapToTarget(TormeRo.Core.Model.DataTypes.ConceptRelationshipType instance)
        {
            // Null input maps to a null row.
            if(instance == null)
                return default(TormeRo.Persistence.Data.Model.Concepts.DbConceptRelationshipType);
            var retVal = new TormeRo.Persistence.Data.Model.Concepts.DbConceptRelationshipType();
            // Name and Mnemonic are copied by reference whether or not they are null.
            retVal.Name = instance.Name;
            retVal.Mnemonic = instance.Mnemonic;
            // Key and every following nullable value are written only when present. For example, a
            // type with no ObsoletedByKey leaves the row's ObsoletedByKey at its constructed
            // value.
            if(instance.Key.HasValue)
                retVal.Key = instance.Key.Value;
            if(instance.UpdatedByKey.HasValue)
                retVal.UpdatedByKey = instance.UpdatedByKey.Value;
            if(instance.UpdatedTime.HasValue)
                retVal.UpdatedTime = instance.UpdatedTime.Value;
            if(instance.CreatedByKey.HasValue)
                retVal.CreatedByKey = instance.CreatedByKey.Value;
            if(instance.ObsoletedByKey.HasValue)
                retVal.ObsoletedByKey = instance.ObsoletedByKey.Value;
            // CreationTime is assigned without a presence check, in contrast to the obsoletion
            // time that follows.
            retVal.CreationTime = instance.CreationTime;
            if(instance.ObsoletionTime.HasValue)
                retVal.ObsoletionTime = instance.ObsoletionTime.Value;
            return retVal;
        }

        /// <summary>
		/// Map to source
		/// </summary>
		public TormeRo.Core.Model.DataTypes.ConceptRelationshipType MapToSource(TormeRo.Persistence.Data.Model.Concepts.DbConceptRelationshipType instance)
        {
            // A null row maps to a null domain object.
            if(instance == null)
                return default(TormeRo.Core.Model.DataTypes.ConceptRelationshipType);
            var retVal = new TormeRo.Core.Model.DataTypes.ConceptRelationshipType();
            retVal.Name = instance.Name;
            retVal.Mnemonic = instance.Mnemonic;
            // Key is assigned directly from the row without a presence check.
            retVal.Key = instance.Key;
            // The update values are copied only when the row holds them.
            if(instance.UpdatedByKey.HasValue)
                retVal.UpdatedByKey = instance.UpdatedByKey.Value;
            if(instance.UpdatedTime.HasValue)
                retVal.UpdatedTime = instance.UpdatedTime.Value;
            // CreatedByKey is assigned directly, while ObsoletedByKey below is checked first.
            retVal.CreatedByKey = instance.CreatedByKey;
            if(instance.ObsoletedByKey.HasValue)
                retVal.ObsoletedByKey = instance.ObsoletedByKey.Value;
            // CreationTime copies across unconditionally, as it does in MapToTarget.
            retVal.CreationTime = instance.CreationTime;
            if(instance.ObsoletionTime.HasValue)
                retVal.ObsoletionTime = instance.ObsoletionTime.Value;
            return retVal;
        }
	}

}
