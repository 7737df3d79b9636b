using TormeRo.Core.Model.DataTypes;
using TormeRo.Core.Model.Entities;
using TormeRo.Core.Model.Map;
using TormeRo.Core.Model.Map.Builder;
using TormeRo.Persistence.Data.Model.Concepts;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq.Expressions;

namespace TormeRo.Persistence.Data.ModelMap
{
    /// <summary>
    /// Model mapper for reference term to db reference term
    /// </summary>
    public sealed class ConceptReferenceTermToDbConceptReferenceTermModelMapper : IModelMapper, IModelMapper<ConceptReferenceTerm, DbConceptReferenceTerm>
    {
        /// <summary>
        /// Mapper
        /// </summary>
        private ModelMapper m_mapper;

        /// <summary>
        /// Creates a new model mapper
        /// </summary>
        public ConceptReferenceTermToDbConceptReferenceTermModelMapper(ModelMapper mapper)
        {
            this.m_mapper = mapper;
        }
        /// <summary>
        /// Gets the source type
        /// </summary>
        public Type SourceType { get { return typeof(ConceptReferenceTerm); } }
        /// <summary>
        /// Gets the target type
        /// </summary>
        public Type TargetType { get { return typeof(DbConceptReferenceTerm); } }

        /// <summary>
        /// Maps to source
        /// </summary>
        public object MapToSource(object o)
        {
            // The untyped overloads reject null with ArgumentNullException. The typed overloads
            // below return null for null input instead.
            if (o == null) throw new ArgumentNullException(nameof(o));
            DbConceptReferenceTerm instance;
            try
            {
                // An object of the wrong runtime type fails this explicit cast. The
                // InvalidCastException is rethrown as an ArgumentException and kept as its inner
                // exception.
                instance = (DbConceptReferenceTerm)o;
            }
            catch (Exception e)
            {
                throw new ArgumentException(String.Format("Expected instance of {0}", typeof(DbConceptReferenceTerm)), "instance", e);
            }
            return this.MapToSource(instance);
        }

        /// <summary>
        /// Map to target 
        /// </summary>
        public object MapToTarget(object o)
        {
            if (o == null) throw new ArgumentNullException(nameof(o));
            ConceptReferenceTerm instance;
            try
            {
                instance = (ConceptReferenceTerm)o;
            }
            catch (Exception e)
            {
                throw new ArgumentException(String.Format("Expected instance of {0}", typeof(ConceptReferenceTerm)), "instance", e);
            }
            return this.MapToTarget(instance);
        }

        /// <summary>
        /// Maps a concept reference term to the concept reference term DB version
        /// </summary>
        /// <param name="instance">The instance to be mapped</param>
        /// <returns>The mapped concept reference term</returns>
        public DbConceptReferenceTerm MapToTarget(ConceptReferenceTerm instance)
        {
            if(instance == null)
            {
                return null;
            }

            // Each key and sequence id is copied only when it is set. Unset ones keep the row's
            // defaults, and guarding also avoids the InvalidOperationException that reading Value
            // on an empty nullable throws.
            var retVal = new DbConceptReferenceTerm();

            if (instance.Key.HasValue) retVal.Key = instance.Key.Value;
            // The model's ReferenceTermKey is stored as the row's TargetKey, and its
            // SourceEntityKey as SourceKey.
            if (instance.ReferenceTermKey.HasValue) retVal.TargetKey = instance.ReferenceTermKey.Value;
            if (instance.RelationshipTypeKey.HasValue) retVal.RelationshipTypeKey = instance.RelationshipTypeKey.Value;
            if (instance.SourceEntityKey.HasValue) retVal.SourceKey = instance.SourceEntityKey.Value;
            if (instance.EffectiveVersionSequenceId.HasValue) retVal.EffectiveVersionSequenceId = instance.EffectiveVersionSequenceId.Value;
            if(instance.ObsoleteVersionSequenceId.HasValue) retVal.ObsoleteVersionSequenceId =instance.ObsoleteVersionSequenceId.Value;


            return retVal;
        }

        /// <summary>
        /// Maps a DB concept reference term to a concept reference term
        /// </summary>
        /// <param name="instance">The instance to be mapped</param>
        /// <returns>The mapped concept reference term</returns>
        public ConceptReferenceTerm MapToSource(DbConceptReferenceTerm instance)
        {
            if(instance == null)
            {
                return null;
            }

            // Row fields are assigned straight across, reversing the renames in MapToTarget:
            // TargetKey becomes ReferenceTermKey and SourceKey becomes SourceEntityKey.
            var retVal = new ConceptReferenceTerm()
            {
                Key = instance.Key,
                ReferenceTermKey = instance.TargetKey,
                RelationshipTypeKey = instance.RelationshipTypeKey,
                SourceEntityKey = instance.SourceKey,
                EffectiveVersionSequenceId = instance.EffectiveVersionSequenceId
            };
            // When the row has no obsolete sequence id, the model property is left unset.
            if (instance.ObsoleteVersionSequenceId.HasValue) retVal.ObsoleteVersionSequenceId = instance.ObsoleteVersionSequenceId.Value;

            return retVal;
        }
    }
}
