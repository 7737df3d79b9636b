using TormeRo.BI.Model;
using TormeRo.Core.Model.DataTypes;
using TormeRo.Core.Model.Map.Builder;
using TormeRo.Persistence.Data.Model.Sys;
using System;
using System.Diagnostics.CodeAnalysis;

namespace TormeRo.Core.Model.Map.Ado
{
    /// <summary>
    /// Represents a model mapper which can map <see cref="RelationshipValidationRule"/> to and from its <see cref="DbRelationshipValidationRule"/> state type.
    /// </summary>
    [ExcludeFromCodeCoverageAttribute]
    public sealed class RelationshipValidationRuleToDbRelationshipValidationRuleModelMapper : IModelMapper, IModelMapper<RelationshipValidationRule, DbRelationshipValidationRule>
    {
        private ModelMapper m_mapper;

        /// <summary>
        /// Creates a new instance of the model mapper
        /// </summary>
        public RelationshipValidationRuleToDbRelationshipValidationRuleModelMapper(ModelMapper mapper)
        {
            m_mapper = mapper;
        }

        /// <summary>
        /// Gets the source type for the mapper
        /// </summary>
        public Type SourceType => typeof(RelationshipValidationRule);

        /// <summary>
        /// Gets the target type for the mapper
        /// </summary>
        public Type TargetType => typeof(DbRelationshipValidationRule);

        /// <summary>
        /// Map to the source model
        /// </summary>
        public object MapToSource(object o)
        {
            // Null is rejected here with ArgumentNullException, unlike the typed overload below,
            // which returns null for null input.
            if (o == null)
            {
                throw new ArgumentNullException(nameof(o));
            }
            DbRelationshipValidationRule instance;
            // Only the cast can fail. A wrong runtime type is rethrown as ArgumentException, with
            // the cast failure kept as the inner exception.
            try { instance = (DbRelationshipValidationRule)o; }
            catch (Exception e)
            {
                throw new ArgumentException($"Expected instance of {typeof(DbRelationshipValidationRule)}", nameof(instance), e);
            }
            // The statically typed variable selects the typed overload. Passing the object
            // parameter instead would call this method again without end.
            return MapToSource(instance);
        }

        /// <summary>
        /// Map to target type
        /// </summary>
        public object MapToTarget(object o)
        {
            if (o == null)
            {
                throw new ArgumentNullException(nameof(o));
            }
            RelationshipValidationRule instance;
            try { instance = (RelationshipValidationRule)o; }
            catch (Exception e)
            {
                throw new ArgumentException($"Expected instance of {typeof(RelationshipValidationRule)}", nameof(instance), e);
            }
            return MapToTarget(instance);
        }

        /// <summary>
        /// Maps <paramref name="instance"/> to a <see cref="DbRelationshipValidationRule"/>
        /// </summary>
        public DbRelationshipValidationRule MapToTarget(RelationshipValidationRule instance)
        {
            if (instance == null)
                return null;

            // Nullable values are copied only when present, so an absent key or time leaves the
            // row property at the value a new row object starts with.
            DbRelationshipValidationRule retVal = new DbRelationshipValidationRule();
            if (instance.Key.HasValue)
                retVal.Key = instance.Key.Value;
            // RelationshipTypeKey and Description are copied without a presence check, so the row
            // receives them exactly as given.
            retVal.RelationshipTypeKey = instance.RelationshipTypeKey;
            if (instance.SourceClassKey.HasValue)
                retVal.SourceClassKey = instance.SourceClassKey.Value;
            if (instance.TargetClassKey.HasValue)
                retVal.TargetClassKey = instance.TargetClassKey.Value;
            retVal.Description = instance.Description;
            if (instance.CreatedByKey.HasValue)
                retVal.CreatedByKey = instance.CreatedByKey.Value;
            if (instance.ObsoletedByKey.HasValue)
                retVal.ObsoletedByKey = instance.ObsoletedByKey.Value;
            retVal.CreationTime = instance.CreationTime;
            if (instance.ObsoletionTime.HasValue)
                retVal.ObsoletionTime = instance.ObsoletionTime.Value;
            return retVal;
        }

        /// <summary>
        /// Maps <paramref name="instance"/> to a <see cref="RelationshipValidationRule"/>
        /// </summary>
        public RelationshipValidationRule MapToSource(DbRelationshipValidationRule instance)
        {
            if (instance == null)
                return null;
            RelationshipValidationRule retVal = new RelationshipValidationRule();
            // Key and CreatedByKey are assigned straight from the row. The other nullable columns
            // are copied only when present and otherwise stay at the defaults of a new
            // RelationshipValidationRule.
            retVal.Key = instance.Key;
            retVal.RelationshipTypeKey = instance.RelationshipTypeKey;
            if (instance.SourceClassKey.HasValue)
                retVal.SourceClassKey = instance.SourceClassKey.Value;
            if (instance.TargetClassKey.HasValue)
                retVal.TargetClassKey = instance.TargetClassKey.Value;
            retVal.Description = instance.Description;
            retVal.CreatedByKey = instance.CreatedByKey;
            if (instance.ObsoletedByKey.HasValue)
                retVal.ObsoletedByKey = instance.ObsoletedByKey.Value;
            retVal.CreationTime = instance.CreationTime;
            if (instance.ObsoletionTime.HasValue)
                retVal.ObsoletionTime = instance.ObsoletionTime.Value;
            return retVal;
        }
    }

    /// <summary>
    /// Represents a model mapper which can map <see cref="BiDefinition"/> to and from its <see cref="DbBiQueryResult"/> state type.
    /// </summary>
    [ExcludeFromCodeCoverageAttribute]
    public sealed class BiDefinitionToDbBiQueryResultModelMapper : IModelMapper, IModelMapper<BiDefinition, DbBiQueryResult>
    {
        private ModelMapper m_mapper;

        /// <summary>
        /// Creates a new instance of the model mapper
        /// </summary>
        public BiDefinitionToDbBiQueryResultModelMapper(ModelMapper mapper)
        {
            m_mapper = mapper;
        }

        /// <summary>
        /// Gets the source type for the mapper
        /// </summary>
        public Type SourceType => typeof(BiDefinition);

        /// <summary>
        /// Gets the target type for the mapper
        /// </summary>
        public Type TargetType => typeof(DbBiQueryResult);

        /// <summary>
        /// Map to the source model
        /// </summary>
        public object MapToSource(object o)
        {
            // Null throws here, while the typed overloads return null for null input.
            if (o == null)
            {
                throw new ArgumentNullException(nameof(o));
            }
            DbBiQueryResult instance;
            // A wrong runtime type becomes an ArgumentException wrapping the cast failure, as in
            // the other mappers.
            try { instance = (DbBiQueryResult)o; }
            catch (Exception e)
            {
                throw new ArgumentException($"Expected instance of {typeof(DbBiQueryResult)}", nameof(instance), e);
            }
            return MapToSource(instance);
        }

        /// <summary>
        /// Map to target type
        /// </summary>
        public object MapToTarget(object o)
        {
            if (o == null)
            {
                throw new ArgumentNullException(nameof(o));
            }
            BiDefinition instance;
            try { instance = (BiDefinition)o; }
            catch (Exception e)
            {
                throw new ArgumentException($"Expected instance of {typeof(BiDefinition)}", nameof(instance), e);
            }
            return MapToTarget(instance);
        }

        /// <summary>
        /// Maps <paramref name="instance"/> to a <see cref="DbBiQueryResult"/>
        /// </summary>
        public DbBiQueryResult MapToTarget(BiDefinition instance)
        {
            if (instance == null)
                return null;

            // Only Id, Status and Name are carried in either direction. Any other state of a
            // BiDefinition is not written to the row and comes back at the defaults of a new
            // instance.
            DbBiQueryResult retVal = new DbBiQueryResult();
            retVal.Id = instance.Id;
            retVal.Status = instance.Status;
            retVal.Name = instance.Name;
            return retVal;
        }

        /// <summary>
        /// Maps <paramref name="instance"/> to a <see cref="BiDefinition"/>
        /// </summary>
        public BiDefinition MapToSource(DbBiQueryResult instance)
        {
            // A null row maps to null rather than throwing.
            if (instance == null)
                return null;
            BiDefinition retVal = new BiDefinition();
            retVal.Id = instance.Id;
            retVal.Status = instance.Status;
            retVal.Name = instance.Name;
            return retVal;
        }
    }
}
