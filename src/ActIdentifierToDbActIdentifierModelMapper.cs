/*
 * Converts act identifier records between the core ActIdentifier model and the DbActIdentifier
 * row, in both directions. The untyped entry points reject null, cast, and hand off to the typed
 * overloads. Those copy the keys, value, identity domain, check digit, reliability, issue and
 * expiry dates, and version sequence ids. The dates change form on the way: the model holds a
 * DateTimeOffset and the row a UTC DateTime. A round trip therefore keeps the instant but not the
 * original offset.
 */
using TormeRo.Core.Model.DataTypes;
using TormeRo.Core.Model.Map;
using TormeRo.Core.Model.Map.Builder;
using TormeRo.Persistence.Data.Model.Acts;
using TormeRo.Persistence.Data.Model.DataType;
using System;

namespace TormeRo.Persistence.Data.ModelMap
{
	/// <summary>
	/// Act identifier to database ACT identifier mapper.
	/// </summary>
	/// <seealso cref="TormeRo.Core.Model.Map.Builder.IModelMapper" />
	/// <seealso cref="TormeRo.Core.Model.Map.Builder.IModelMapper&lt;TormeRo.Core.Model.DataTypes.ActIdentifier, TormeRo.Persistence.Data.Model.DataType.DbActIdentifier&gt;" />
	public sealed class ActIdentifierToDbActIdentifierModelMapper : IModelMapper, IModelMapper<ActIdentifier, DbActIdentifier>
	{
		private ModelMapper m_mapper;
		public ActIdentifierToDbActIdentifierModelMapper(ModelMapper mapper) {
			m_mapper = mapper;
		}
		/// <summary>
		///     Source type which is being mapped.
		/// </summary>
		/// <value>The type of the source.</value>
		public Type SourceType => typeof(ActIdentifier);

		/// <summary>
		///     Target type which is being mapped.
		/// </summary>
		/// <value>The type of the target.</value>
		public Type TargetType => typeof(DbActIdentifier);

		/// <summary>
		///     Maps to source.
		/// </summary>
		/// <param name="o">The o.</param>
		public object MapToSource(object o)
		{
			// Null throws here, while the typed overload returns null. The two entry points handle
			// a missing input differently.
			if (o == null)
			{
				throw new ArgumentNullException(nameof(o));
			}

			DbActIdentifier instance;

			// Any type other than DbActIdentifier makes the cast throw. That error is wrapped in
			// an ArgumentException as its inner exception.
			try
			{
				instance = (DbActIdentifier)o;
			}
			catch (Exception ex)
			{
				throw new ArgumentException($"Expected instance of {typeof(DbActIdentifier)}", nameof(instance), ex);
			}

			// Overload resolution on the static type DbActIdentifier selects the typed
			// MapToSource, not this object overload.
			return MapToSource(instance);
		}

		/// <summary>
		///     Maps to target.
		/// </summary>
		/// <param name="o">The o.</param>
		public object MapToTarget(object o)
		{
			if (o == null)
			{
				throw new ArgumentNullException(nameof(o));
			}

			ActIdentifier instance;

			try
			{
				instance = (ActIdentifier)o;
			}
			catch (Exception ex)
			{
				throw new ArgumentException($"Expected instance of {typeof(ActIdentifier)}", nameof(instance), ex);
			}

			return MapToTarget(instance);
		}

		/// <summary>
		/// Unset nullable model fields are skipped, leaving the new row's own values. The model's
		/// IdentifierTypeKey lands in the row's TypeKey.
		/// </summary>
		public DbActIdentifier MapToTarget(ActIdentifier instance)
		{
			if (instance == null)
				return null;
			var retVal = new DbActIdentifier();
			if(instance.Key.HasValue)
				retVal.Key = instance.Key.Value;
			if(instance.SourceEntityKey.HasValue)
				retVal.SourceKey = instance.SourceEntityKey.Value;
			retVal.Value = instance.Value;
			if(instance.IdentifierTypeKey.HasValue)
				retVal.TypeKey = instance.IdentifierTypeKey.Value;
			if(instance.IdentityDomainKey.HasValue)
				retVal.IdentityDomainKey = instance.IdentityDomainKey.Value;
			// Dates are stored in UTC: 10:00 +02:00 is stored as 08:00.
			if(instance.IssueDate.HasValue)
				retVal.IssueDate = instance.IssueDate.Value.UtcDateTime;
			// The expiry date takes the same UTC conversion. An unset expiry leaves the row's
			// ExpiryDate untouched.
			if(instance.ExpiryDate.HasValue)
				retVal.ExpiryDate = instance.ExpiryDate.Value.UtcDateTime;
			retVal.CheckDigit = instance.CheckDigit;
			retVal.Reliability = instance.Reliability;
			if(instance.EffectiveVersionSequenceId.HasValue)
				retVal.EffectiveVersionSequenceId = instance.EffectiveVersionSequenceId.Value;
			if(instance.ObsoleteVersionSequenceId.HasValue)
				retVal.ObsoleteVersionSequenceId = instance.ObsoleteVersionSequenceId.Value;
			return retVal;
		}

		/// <summary>
		/// Returns null for a null row instead of throwing, unlike the untyped MapToSource.
		/// </summary>
		public ActIdentifier MapToSource(DbActIdentifier instance)
		{
			if (instance == null)
				return null;
			var retVal = new ActIdentifier();
			retVal.Key = instance.Key;
			retVal.SourceEntityKey = instance.SourceKey;
			retVal.Value = instance.Value;
			// The row's TypeKey is nullable and copied only when present, so IdentifierTypeKey
			// stays unset otherwise.
			if(instance.TypeKey.HasValue)
				retVal.IdentifierTypeKey = instance.TypeKey.Value;
			retVal.IdentityDomainKey = instance.IdentityDomainKey;
			// The stored dates are UTC, so they read back as the same instant at offset +00:00.
			if(instance.IssueDate.HasValue)
				retVal.IssueDate = DateTime.SpecifyKind(instance.IssueDate.Value, DateTimeKind.Utc);
			// SpecifyKind changes only the kind, never the ticks. Without it, an Unspecified value
			// would convert at the host's local offset. For example, a stored 08:00 on a +02:00
			// host would become 08:00+02:00, which is 06:00 UTC.
			if(instance.ExpiryDate.HasValue)
				retVal.ExpiryDate = DateTime.SpecifyKind(instance.ExpiryDate.Value, DateTimeKind.Utc);
			retVal.CheckDigit = instance.CheckDigit;
			retVal.Reliability = instance.Reliability;
			retVal.EffectiveVersionSequenceId = instance.EffectiveVersionSequenceId;
			if(instance.ObsoleteVersionSequenceId.HasValue)
				retVal.ObsoleteVersionSequenceId = instance.ObsoleteVersionSequenceId.Value;
			return retVal;
		}
	}
}
