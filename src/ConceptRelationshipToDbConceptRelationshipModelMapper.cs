/*
 * Converts concept relationship links in both directions between the core ConceptRelationship type
 * and the DbConceptRelationship row. The object-typed entry points reject null, cast to the
 * expected type and delegate to the typed overloads, which return null for null input. Toward the
 * row, the domain SourceEntityKey and TargetConceptKey are renamed to SourceKey and TargetKey.
 * Every nullable value, including the key, relationship type and both version sequence ids, is
 * copied only when present. Toward the domain, every value except ObsoleteVersionSequenceId is
 * assigned without a presence check.
 */
using TormeRo.Core.Model.Map.Builder;
using TormeRo.Persistence.Data.Model.Concepts;
using System;

namespace TormeRo.Persistence.Data.ModelMap
{
    /// <summary>
	/// Represents a model mapper
	/// </summary>
    public sealed class ConceptRelationshipToDbConceptRelationshipModelMapper : IModelMapper<TormeRo.Core.Model.DataTypes.ConceptRelationship, TormeRo.Persistence.Data.Model.Concepts.DbConceptRelationship>
    {

        private TormeRo.Core.Model.Map.ModelMapper m_mapper;

        public ConceptRelationshipToDbConceptRelationshipModelMapper(TormeRo.Core.Model.Map.ModelMapper mapper)
        {
            // Stores the supplied mapper as given; nothing is validated.
            this.m_mapper = mapper;
        }

        /// <summary>
        /// Get the source type
        /// </summary>
        public Type SourceType
        {
            // The domain relationship is the source side; MapToTarget consumes it.
            get { return typeof(TormeRo.Core.Model.DataTypes.ConceptRelationship); }
        }

        /// <summary>
        /// Target type
        /// </summary>
        public Type TargetType
        {
            // The persistence row is the target side; MapToSource consumes it.
            get { return typeof(TormeRo.Persistence.Data.Model.Concepts.DbConceptRelationship); }
        }

        /// <summary>
        /// Map to the source
        /// </summary>
        public object MapToSource(object o)
        {
            // Null is rejected here with an exception, whereas the typed overload returns null for
            // null.
            if (o == null)
                throw new ArgumentNullException(nameof(o));
            TormeRo.Persistence.Data.Model.Concepts.DbConceptRelationship obj = null;
            
            try
            {
                // A wrong type makes the cast throw. The handler rethrows it as an
                // ArgumentException naming DbConceptRelationship, with the original failure kept
                // as the inner exception.
                obj = (TormeRo.Persistence.Data.Model.Concepts.DbConceptRelationship)o;
            }
            catch (Exception e)
            {
                throw new ArgumentException(string.Format("Expected instance of {0}", typeof(TormeRo.Persistence.Data.Model.Concepts.DbConceptRelationship)), "instance", e);
            }
            // Because obj is statically DbConceptRelationship, this resolves to the typed overload
            // and does not recurse.
            return this.MapToSource(obj);
        }

        /// <summary>
        /// Map to the target
        /// </summary>
        public object MapToTarget(object o)
        {
            if (o == null)
                throw new ArgumentNullException(nameof(o));
            TormeRo.Core.Model.DataTypes.ConceptRelationship obj = null;
            
            try
            {
                // Same cast-and-wrap pattern for the domain type.
                obj = (TormeRo.Core.Model.DataTypes.ConceptRelationship)o;
            }
            catch (Exception e)
            {
                throw new ArgumentException(string.Format("Expected instance of {0}", typeof(TormeRo.Core.Model.DataTypes.ConceptRelationship)), "instance", e);
            }
            // Resolves to the typed MapToTarget because obj is statically ConceptRelationship.
            return this.MapToTarget(obj);
        }

        /// <summary>
		/// Map to target
		/// </summary>
		public TormeRo.Persistence.Data.Model.Concepts.DbConceptRelationship MapToTarget(TormeRo.Core.Model.DataTypes.ConceptRelationship instance)
        {
            // Null input produces a null row.
            if(instance == null)
                return default(TormeRo.Persistence.Data.Model.Concepts.DbConceptRelationship);
            var retVal = new TormeRo.Persistence.Data.Model.Concepts.DbConceptRelationship();
            // Key is copied only when set; otherwise the row keeps its constructed key.
            if(instance.Key.HasValue)
                retVal.Key = instance.Key.Value;
            if(instance.RelationshipTypeKey.HasValue)
                retVal.RelationshipTypeKey = instance.RelationshipTypeKey.Value;
            // The property names change across the layers: SourceEntityKey fills SourceKey, and on
            // the next step TargetConceptKey fills TargetKey.
            if(instance.SourceEntityKey.HasValue)
                retVal.SourceKey = instance.SourceEntityKey.Value;
            if(instance.TargetConceptKey.HasValue)
                retVal.TargetKey = instance.TargetConceptKey.Value;
            // Both sequence ids are optional on the domain side. A relationship with neither set
            // leaves both row fields at their constructed values.
            if(instance.EffectiveVersionSequenceId.HasValue)
                retVal.EffectiveVersionSequenceId = instance.EffectiveVersionSequenceId.Value;
            if(instance.ObsoleteVersionSequenceId.HasValue)
                retVal.ObsoleteVersionSequenceId = instance.ObsoleteVersionSequenceId.Value;
            return retVal;
        }

        /// <summary>
		/// Map to source
		/// </summary>
		public TormeRo.Core.Model.DataTypes.ConceptRelationship MapToSource(TormeRo.Persistence.Data.Model.Concepts.DbConceptRelationship instance)
        {
            // Null row in gives null domain object out.
            if(instance == null)
                return default(TormeRo.Core.Model.DataTypes.ConceptRelationship);
            var retVal = new TormeRo.Core.Model.DataTypes.ConceptRelationship();
            // Key, relationship type, both endpoints and EffectiveVersionSequenceId are copied
            // without a presence check, with the row's SourceKey and TargetKey renamed back.
            retVal.Key = instance.Key;
            retVal.RelationshipTypeKey = instance.RelationshipTypeKey;
            retVal.SourceEntityKey = instance.SourceKey;
            retVal.TargetConceptKey = instance.TargetKey;
            retVal.EffectiveVersionSequenceId = instance.EffectiveVersionSequenceId;
            // Only the obsolete sequence id is checked, so a row without one leaves the domain
            // value unassigned.
            if(instance.ObsoleteVersionSequenceId.HasValue)
                retVal.ObsoleteVersionSequenceId = instance.ObsoleteVersionSequenceId.Value;
            return retVal;
        }
	}

}
