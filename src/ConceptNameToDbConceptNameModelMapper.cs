using TormeRo.Core.Model;
using TormeRo.Core.Model.DataTypes;
using TormeRo.Core.Model.Entities;
using TormeRo.Core.Model.Map;
using TormeRo.Core.Model.Map.Builder;
using TormeRo.Persistence.Data.Model.Concepts;
using TormeRo.Persistence.Data.Model.Entities;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq.Expressions;

namespace TormeRo.Persistence.Data.ModelMap
{
    /// <summary>
    /// Model mapper for concept name to db concept name
    /// </summary>
    public sealed class ConceptNameToDbConceptNameModelMapper : IModelMapper, IModelMapper<ConceptName, DbConceptName>
    {

        /// <summary>
        /// Mapper
        /// </summary>
        private ModelMapper m_mapper;

        /// <summary>
        /// Creates a new model mapper
        /// </summary>
        public ConceptNameToDbConceptNameModelMapper(ModelMapper mapper)
        {
            this.m_mapper = mapper;
        }

        /// <summary>
        /// Gets the source type
        /// </summary>
        public Type SourceType { get { return typeof(ConceptName); } }
        /// <summary>
        /// Gets the target type
        /// </summary>
        public Type TargetType { get { return typeof(DbConceptName); } }

        /// <summary>
        /// Maps to source
        /// </summary>
        public object MapToSource(object o)
        {
            // As in the other mappers, null input throws here, while the typed MapToSource returns
            // null.
            if (o == null) throw new ArgumentNullException(nameof(o));
            DbConceptName instance;
            try
            {
                // A wrong runtime type surfaces as an ArgumentException that wraps the failed
                // cast.
                instance = (DbConceptName)o;
            }
            catch (Exception e)
            {
                throw new ArgumentException(String.Format("Expected instance of {0}", typeof(DbConceptName)), "instance", e);
            }
            return this.MapToSource(instance);
        }

        /// <summary>
        /// Map to target 
        /// </summary>
        public object MapToTarget(object o)
        {
            if (o == null) throw new ArgumentNullException(nameof(o));
            ConceptName instance;
            try
            {
                instance = (ConceptName)o;
            }
            catch (Exception e)
            {
                throw new ArgumentException(String.Format("Expected instance of {0}", typeof(ConceptName)), "instance", e);
            }
            return this.MapToTarget(instance);
        }

        /// <summary>
        /// Maps a concept name to a concept name DB version
        /// </summary>
        /// <param name="instance">The instance to be mapped</param>
        /// <returns>The mapped concept name</returns>
        public DbConceptName MapToTarget(ConceptName instance)
        {
            if (instance == null)
            {
                return null;
            }

            // Language and Name are copied as they are, including null or empty values. Only the
            // keys and sequence ids below are guarded.
            var retVal = new DbConceptName()
            {
                Language = instance.Language,
                Name = instance.Name
            };

            // An unset key leaves the row's default in place, and reading Value on it would throw.
            if (instance.Key.HasValue) retVal.Key = instance.Key.Value;
            // The model's SourceEntityKey is stored as the row's SourceKey.
            if (instance.SourceEntityKey.HasValue) retVal.SourceKey = instance.SourceEntityKey.Value;
            if (instance.EffectiveVersionSequenceId.HasValue) retVal.EffectiveVersionSequenceId = instance.EffectiveVersionSequenceId.Value;
            if (instance.ObsoleteVersionSequenceId.HasValue) retVal.ObsoleteVersionSequenceId = instance.ObsoleteVersionSequenceId.Value;

            return retVal;
        }

        /// <summary>
        /// Maps a DB concept name to a concept name
        /// </summary>
        /// <param name="instance">The instance to be mapped</param>
        /// <returns>The mapped concept name</returns>
        public ConceptName MapToSource(DbConceptName instance)
        {
            if(instance == null)
            {
                return null;

            }
            // SourceKey maps back to SourceEntityKey. Everything but the obsolete sequence id is
            // assigned directly from the row.
            var retVal = new ConceptName()
            {
                Language = instance.Language,
                Name = instance.Name,
                Key = instance.Key,
                SourceEntityKey = instance.SourceKey,
                EffectiveVersionSequenceId = instance.EffectiveVersionSequenceId
            };
            // A row without an obsolete sequence id leaves the model property unset.
            if (instance.ObsoleteVersionSequenceId.HasValue) retVal.ObsoleteVersionSequenceId = instance.ObsoleteVersionSequenceId.Value;

            return retVal;
        }
    }
}
