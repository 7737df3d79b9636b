/*
 * Converts relationships between acts from the core ActRelationship model to the DbActRelationship
 * row and back. The model's SourceEntityKey and TargetActKey pair with the row's SourceKey and
 * TargetKey. The untyped MapToSource and MapToTarget check for null and cast before calling the
 * typed overloads. Those copy the keys, relationship type, classification, external key, negation
 * flag, sequence and version sequence ids.
 */
using TormeRo.Core.Model.Acts;
using TormeRo.Core.Model.Map;
using TormeRo.Core.Model.Map.Builder;
using TormeRo.Core.Model.Roles;
using TormeRo.Persistence.Data.Model.Acts;
using TormeRo.Persistence.Data.Model.Entities;
using TormeRo.Persistence.Data.Model.Roles;
using System;

namespace TormeRo.Persistence.Data.ModelMap
{
	/// <summary>
	/// Act relationship to database ACT relationship mapper.
	/// </summary>
	/// <seealso cref="TormeRo.Core.Model.Map.Builder.IModelMapper" />
	/// <seealso cref="TormeRo.Core.Model.Map.Builder.IModelMapper&lt;TormeRo.Core.Model.Acts.ActRelationship, TormeRo.Persistence.Data.Model.Acts.DbActRelationship&gt;" />
	public sealed class ActRelationshipToDbActRelationshipModelMapper : IModelMapper, IModelMapper<ActRelationship, DbActRelationship>
	{
		private ModelMapper m_mapper;
		public ActRelationshipToDbActRelationshipModelMapper(ModelMapper mapper) {
			m_mapper = mapper;
		}
		/// <summary>
		///     Source type which is being mapped.
		/// </summary>
		/// <value>The type of the source.</value>
		public Type SourceType => typeof(ActRelationship);

		/// <summary>
		///     Target type which is being mapped.
		/// </summary>
		/// <value>The type of the target.</value>
		public Type TargetType => typeof(DbActRelationship);

		/// <summary>
		///     Maps to source.
		/// </summary>
		/// <param name="o">The o.</param>
		public object MapToSource(object o)
		{
			// Null throws ArgumentNullException here, while the typed overload quietly returns
			// null.
			if (o == null)
			{
				throw new ArgumentNullException(nameof(o));
			}

			DbActRelationship instance;

			// Casting anything but a DbActRelationship throws. It is rewrapped as
			// ArgumentException with the original error kept as inner exception.
			try
			{
				instance = (DbActRelationship)o;
			}
			catch (Exception ex)
			{
				throw new ArgumentException($"Expected instance of {typeof(DbActRelationship)}", nameof(instance), ex);
			}

			// The static type of instance selects the typed MapToSource, not this object overload.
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

			ActRelationship instance;

			try
			{
				instance = (ActRelationship)o;
			}
			catch (Exception ex)
			{
				throw new ArgumentException($"Expected instance of {typeof(ActRelationship)}", nameof(instance), ex);
			}

			return MapToTarget(instance);
		}

		/// <summary>
		/// Each nullable model field is copied only when set. For example, a null NegationIndicator
		/// leaves the new row's NegationIndicator at whatever the constructor gave it.
		/// </summary>
		public DbActRelationship MapToTarget(ActRelationship instance)
        {
			if (instance == null)
				return null;
			var retVal = new DbActRelationship();
			if(instance.SourceEntityKey.HasValue)
				retVal.SourceKey = instance.SourceEntityKey.Value;
			if(instance.TargetActKey.HasValue)
				retVal.TargetKey = instance.TargetActKey.Value;
			if(instance.RelationshipTypeKey.HasValue)
				retVal.RelationshipTypeKey = instance.RelationshipTypeKey.Value;
			if(instance.Key.HasValue)
				retVal.Key = instance.Key.Value;
			if(instance.ClassificationKey.HasValue)
				retVal.ClassificationKey = instance.ClassificationKey.Value;
			// ExternalKey is copied unconditionally, so a null external key is written as null.
			retVal.ExternalKey = instance.ExternalKey;
			if(instance.NegationIndicator.HasValue)
				retVal.NegationIndicator = instance.NegationIndicator.Value;
			if(instance.Sequence.HasValue)
				retVal.Sequence = instance.Sequence.Value;
			if(instance.EffectiveVersionSequenceId.HasValue)
				retVal.EffectiveVersionSequenceId = instance.EffectiveVersionSequenceId.Value;
			if(instance.ObsoleteVersionSequenceId.HasValue)
				retVal.ObsoleteVersionSequenceId = instance.ObsoleteVersionSequenceId.Value;
			return retVal;
        }

		/// <summary>
		/// Null input yields null rather than an exception.
		/// </summary>
		public ActRelationship MapToSource(DbActRelationship instance)
		{
			if (instance == null)
				return null;
			var retVal = new ActRelationship();
			retVal.SourceEntityKey = instance.SourceKey;
			retVal.TargetActKey = instance.TargetKey;
			retVal.RelationshipTypeKey = instance.RelationshipTypeKey;
			retVal.Key = instance.Key;
			// ClassificationKey and Sequence are nullable on the row and copied only when present.
			if(instance.ClassificationKey.HasValue)
				retVal.ClassificationKey = instance.ClassificationKey.Value;
			retVal.ExternalKey = instance.ExternalKey;
			// NegationIndicator, by contrast, is assigned directly with no presence check.
			retVal.NegationIndicator = instance.NegationIndicator;
			if(instance.Sequence.HasValue)
				retVal.Sequence = instance.Sequence.Value;
			retVal.EffectiveVersionSequenceId = instance.EffectiveVersionSequenceId;
			// The obsolete sequence id stays unset on the model when the row carries none.
			if(instance.ObsoleteVersionSequenceId.HasValue)
				retVal.ObsoleteVersionSequenceId = instance.ObsoleteVersionSequenceId.Value;
			return retVal;
		}
	}
}
