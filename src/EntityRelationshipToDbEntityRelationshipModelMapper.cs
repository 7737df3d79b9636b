/*
 * Converts relationships between the core EntityRelationship and the persistence row
 * DbEntityRelationship in both directions. It carries the relationship type, quantity, source and
 * target entity keys, classification, role, strength, external key, negation flag and version
 * sequence bounds. The object overloads throw on null, cast, and pass the object to the typed
 * overloads, which return null for null and build a new object on each call. Going to the row,
 * every field except ExternalKey is written only when HasValue is true. Coming back, some fields
 * are guarded and others are assigned directly.
 */
using TormeRo.Core.Model.Entities;
using TormeRo.Core.Model.Map.Builder;
using TormeRo.Persistence.Data.Model.Entities;
using System;

namespace TormeRo.Persistence.Data.ModelMap
{
    /// <summary>
    /// Defines a model mapping from <see cref="EntityRelationship"/>.
    /// </summary>
    public sealed class EntityRelationshipToDbEntityRelationshipModelMapper : IModelMapper, IModelMapper<EntityRelationship, DbEntityRelationship>
    {
        /// <summary>
        /// Set once by the constructor and not reassigned afterwards.
        /// </summary>
        private Core.Model.Map.ModelMapper m_mapper;

        /// <summary>
        /// Entity relationship model mapper
        /// </summary>
        public EntityRelationshipToDbEntityRelationshipModelMapper(Core.Model.Map.ModelMapper mapper)
        {
            this.m_mapper = mapper;
        }

        /// <summary>
        /// Source type
        /// </summary>
        public Type SourceType
        {
            get
            {
                return typeof(EntityRelationship);
            }
        }

        /// <summary>
        /// Target type
        /// </summary>
        public Type TargetType
        {
            get
            {
                return typeof(DbEntityRelationship);
            }
        }

        /// <summary>
        /// Map <paramref name="o"/>  to source instance
        /// </summary>
        public object MapToSource(object o)
        {
            // Throws for null, whereas MapToSource(DbEntityRelationship) returns null for the same
            // input.
            if (o == null) throw new ArgumentNullException(nameof(o));
            DbEntityRelationship instance = null;
            try
            {
                instance = (DbEntityRelationship)o;
            }
            catch (Exception e)
            {
                // The InvalidCastException from the cast becomes the inner exception of this
                // ArgumentException.
                throw new ArgumentException($"Expected instance of {typeof(DbEntityRelationship)}", nameof(instance), e);
            }
            return this.MapToSource(instance);
        }
        /// <summary>
        /// Map <paramref name="o"/> to target
        /// </summary>
        public object MapToTarget(object o)
        {
            if (o == null) throw new ArgumentNullException(nameof(o));
            EntityRelationship instance = null;
            try
            {
                instance = (EntityRelationship)o;
            }
            catch (Exception e)
            {
                throw new ArgumentException($"Expected instance of {typeof(EntityRelationship)}", nameof(instance), e);
            }
            // Resolves to the typed MapToTarget(EntityRelationship) because instance is statically
            // an EntityRelationship.
            return this.MapToTarget(instance);
        }

        /// <summary>
        /// Maps the entity relationship to a database entity relationship
        /// </summary>
        public DbEntityRelationship MapToTarget(EntityRelationship instance)
        {
            if (instance == null) return null;
            DbEntityRelationship retVal = new DbEntityRelationship();

            if (instance.RelationshipTypeKey.HasValue) { retVal.RelationshipTypeKey = instance.RelationshipTypeKey.Value; }
            if (instance.Quantity.HasValue) { retVal.Quantity = instance.Quantity.Value; }
            // SourceKey and TargetKey are copied separately. If either one is null on the model,
            // it is not written, and the row keeps its starting value for that key.
            if (instance.SourceEntityKey.HasValue) { retVal.SourceKey = instance.SourceEntityKey.Value; }
            if (instance.TargetEntityKey.HasValue) { retVal.TargetKey = instance.TargetEntityKey.Value; }
            if (instance.Key.HasValue) { retVal.Key = instance.Key.Value; }
            if (instance.ClassificationKey.HasValue) { retVal.ClassificationKey = instance.ClassificationKey.Value; }
            if (instance.RelationshipRoleKey.HasValue) { retVal.RelationshipRoleKey = instance.RelationshipRoleKey.Value; }
            // Strength, like NegationIndicator below, is left unset on the row when the model's
            // value is null.
            if (instance.Strength.HasValue) { retVal.Strength = instance.Strength.Value; }
            // ExternalKey is the one value in this direction copied without a HasValue check.
            retVal.ExternalKey = instance.ExternalKey;
            if (instance.NegationIndicator.HasValue) { retVal.NegationIndicator = instance.NegationIndicator.Value; }
            if (instance.EffectiveVersionSequenceId.HasValue) { retVal.EffectiveVersionSequenceId = instance.EffectiveVersionSequenceId.Value; }
            if (instance.ObsoleteVersionSequenceId.HasValue) { retVal.ObsoleteVersionSequenceId = instance.ObsoleteVersionSequenceId.Value; }

            return retVal;
        }

        /// <summary>
        /// Maps the database entity relationship to an entity relationship
        /// </summary>
        public EntityRelationship MapToSource(DbEntityRelationship instance)
        {
            if (instance == null)
                return null;

            EntityRelationship retVal = new EntityRelationship();

            // RelationshipTypeKey, SourceKey, TargetKey and Key come back by direct assignment,
            // with no HasValue check.
            retVal.RelationshipTypeKey = instance.RelationshipTypeKey;
            if (instance.Quantity.HasValue) retVal.Quantity = instance.Quantity.Value;
            retVal.SourceEntityKey = instance.SourceKey;
            retVal.TargetEntityKey = instance.TargetKey;
            retVal.Key = instance.Key;
            if (instance.ClassificationKey.HasValue) retVal.ClassificationKey = instance.ClassificationKey.Value;
            if (instance.RelationshipRoleKey.HasValue) retVal.RelationshipRoleKey = instance.RelationshipRoleKey.Value;
            // Strength is assigned as a nullable after its HasValue check, so only a row that has
            // a strength changes the model's default.
            if (instance.Strength.HasValue) retVal.Strength = instance.Strength;
            retVal.ExternalKey = instance.ExternalKey;
            // NegationIndicator is copied directly here, unlike the forward direction, which
            // writes it only when it is set.
            retVal.NegationIndicator = instance.NegationIndicator;
            retVal.EffectiveVersionSequenceId = instance.EffectiveVersionSequenceId;
            if (instance.ObsoleteVersionSequenceId.HasValue) retVal.ObsoleteVersionSequenceId = instance.ObsoleteVersionSequenceId.Value;

            return retVal;
        }
    }
}
