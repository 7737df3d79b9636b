/*
 * Converts identifiers between the core EntityIdentifier and the persistence row
 * DbEntityIdentifier in both directions. It covers the value, type and domain keys, issue and
 * expiry dates, check digit, reliability and version sequence bounds. Callers holding untyped
 * objects use the object overloads, which throw on null, cast, and pass the object to the typed
 * overloads. The typed overloads return null for null and allocate a new object on each call.
 * Dates leave as UTC DateTime values and come back labelled UTC, so the original offset is not
 * preserved.
 */
using TormeRo.Core.Model.DataTypes;
using TormeRo.Core.Model.Map.Builder;
using TormeRo.Persistence.Data.Model.DataType;
using System;

namespace TormeRo.Persistence.Data.ModelMap
{
    /// <summary>
    /// Represents a model mapper for <see cref="EntityIdentifier"/> to <see cref="DbEntityIdentifier"/>
    /// </summary>
    public sealed class EntityIdentifierToDbEntityIdentifierModelMapper : IModelMapper, IModelMapper<EntityIdentifier, DbEntityIdentifier>
    {
        /// <summary>
        /// Holds the mapper passed to the constructor; this class does not create it.
        /// </summary>
        private Core.Model.Map.ModelMapper m_mapper;

        /// <summary>
        /// Model mapper for <see cref="EntityIdentifier"/> to <see cref="DbEntityIdentifier"/>
        /// </summary>
        public EntityIdentifierToDbEntityIdentifierModelMapper(Core.Model.Map.ModelMapper mapper)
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
                return typeof(EntityIdentifier);
            }
        }

        /// <summary>
        /// Target type
        /// </summary>
        public Type TargetType
        {
            get
            {
                return typeof(DbEntityIdentifier);
            }
        }

        /// <summary>
        /// Map <paramref name="o"/>  to source instance
        /// </summary>
        public object MapToSource(object o)
        {
            // Null is refused here with ArgumentNullException, even though
            // MapToSource(DbEntityIdentifier) would return null for it.
            if (o == null) throw new ArgumentNullException(nameof(o));
            DbEntityIdentifier instance = null;
            try
            {
                instance = (DbEntityIdentifier)o;
            }
            catch (Exception e)
            {
                // A failed cast surfaces as ArgumentException, with the InvalidCastException
                // attached as the inner exception.
                throw new ArgumentException($"Expected instance of {typeof(DbEntityIdentifier)}", nameof(instance), e);
            }
            return this.MapToSource(instance);
        }
        /// <summary>
        /// Map <paramref name="o"/> to target
        /// </summary>
        public object MapToTarget(object o)
        {
            if (o == null) throw new ArgumentNullException(nameof(o));
            EntityIdentifier instance = null;
            try
            {
                instance = (EntityIdentifier)o;
            }
            catch (Exception e)
            {
                throw new ArgumentException($"Expected instance of {typeof(EntityIdentifier)}", nameof(instance), e);
            }
            // The static type of instance makes this call resolve to
            // MapToTarget(EntityIdentifier), not back to this method.
            return this.MapToTarget(instance);
        }

        /// <summary>
        /// Maps the entity identifier to database identifier
        /// </summary>
        public DbEntityIdentifier MapToTarget(EntityIdentifier instance)
        {
            if (instance == null) return null;
            DbEntityIdentifier retVal = new DbEntityIdentifier();

            if (instance.Key.HasValue) { retVal.Key = instance.Key.Value; }
            if (instance.SourceEntityKey.HasValue) { retVal.SourceKey = instance.SourceEntityKey.Value; }
            retVal.Value = instance.Value;
            // The identifier type is written to the row's TypeKey. When IdentifierTypeKey is null,
            // the row keeps the value a new DbEntityIdentifier starts with.
            if (instance.IdentifierTypeKey.HasValue) { retVal.TypeKey = instance.IdentifierTypeKey.Value; }
            if (instance.IdentityDomainKey.HasValue) { retVal.IdentityDomainKey = instance.IdentityDomainKey.Value; }
            // IssueDate and ExpiryDate are stored in UTC: 10:00 at +02:00 reaches the row as 08:00.
            if (instance.IssueDate.HasValue) { retVal.IssueDate = instance.IssueDate.Value.UtcDateTime; }
            // UtcDateTime keeps only the UTC clock time, so an expiry at 23:00 +05:00 is stored as
            // 18:00, and MapToSource returns it as 18:00 +00:00.
            if (instance.ExpiryDate.HasValue) { retVal.ExpiryDate = instance.ExpiryDate.Value.UtcDateTime; }
            // CheckDigit and Reliability are copied unchanged, with no null check.
            retVal.CheckDigit = instance.CheckDigit;
            retVal.Reliability = instance.Reliability;
            if (instance.EffectiveVersionSequenceId.HasValue) { retVal.EffectiveVersionSequenceId = instance.EffectiveVersionSequenceId.Value; }
            if (instance.ObsoleteVersionSequenceId.HasValue) { retVal.ObsoleteVersionSequenceId = instance.ObsoleteVersionSequenceId.Value; }

            return retVal;
        }

        /// <summary>
        /// Maps the database identifier to an entity identifier
        /// </summary>
        public EntityIdentifier MapToSource(DbEntityIdentifier instance)
        {
            if (instance == null)
                return null;

            EntityIdentifier retVal = new EntityIdentifier();
            retVal.Key = instance.Key;
            retVal.SourceEntityKey = instance.SourceKey;
            retVal.Value = instance.Value;
            if (instance.TypeKey.HasValue) retVal.IdentifierTypeKey = instance.TypeKey.Value;
            retVal.IdentityDomainKey = instance.IdentityDomainKey;
            // The stored dates are UTC, so they read back as the same instant at offset +00:00.
            if (instance.IssueDate.HasValue) retVal.IssueDate = DateTime.SpecifyKind(instance.IssueDate.Value, DateTimeKind.Utc);
            // SpecifyKind only relabels the value as UTC without moving its clock time. Left
            // Unspecified, the implicit conversion to DateTimeOffset would apply the machine's
            // local offset instead.
            if (instance.ExpiryDate.HasValue) retVal.ExpiryDate = DateTime.SpecifyKind(instance.ExpiryDate.Value, DateTimeKind.Utc);
            retVal.CheckDigit = instance.CheckDigit;
            retVal.Reliability = instance.Reliability;
            // EffectiveVersionSequenceId is assigned directly, while the obsolete id below is
            // taken only when the row has one.
            retVal.EffectiveVersionSequenceId = instance.EffectiveVersionSequenceId;
            if (instance.ObsoleteVersionSequenceId.HasValue) retVal.ObsoleteVersionSequenceId = instance.ObsoleteVersionSequenceId.Value;
            return retVal;
        }
    }
}
