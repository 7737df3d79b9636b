/*
 * Converts participation records between the core ActParticipation model and the
 * DbActParticipation persistence row, in both directions. The object-typed MapToSource and
 * MapToTarget reject null, cast the argument and pass it to the typed overloads. The typed
 * overloads build a new object field by field. On the row, the player and source entity keys
 * become TargetKey and SourceKey, and they are renamed back when mapping out. Apart from the
 * ModelMapper passed to the constructor, no state is kept between calls.
 */
using TormeRo.Core.Model.Map.Builder;
using System;
using System.Linq;
using System.Linq.Expressions;
using TormeRo.Core.Model.Map;
using TormeRo.Core.Model.Acts;
using TormeRo.Core.Model.Entities;
using TormeRo.Core.Model.Roles;
using TormeRo.Core.Model;
using TormeRo.Persistence.Data.Model.Acts;
using TormeRo.Persistence.Data.Model.Entities;
using TormeRo.Persistence.Data.Model.Roles;
using TormeRo.Persistence.Data.Model.DataType;
using TormeRo.Persistence.Data.Model;


namespace TormeRo.Persistence.Data.ModelMap
{
	/// <summary>
	/// ActParticipation to DbActParticipation model mapper.
	/// </summary>
	public sealed class ActParticipationToDbActParticipationModelMapper : IModelMapper, IModelMapper<ActParticipation, DbActParticipation>
	{
		/// <summary>
		/// Map
		/// </summary>
		private ModelMapper m_mapper;

		/// <summary>
		/// ActParticipationToDbActParticipationModelMapper
		/// </summary>
		public ActParticipationToDbActParticipationModelMapper(ModelMapper mapper)
		{
			this.m_mapper = mapper;
		}

		/// <summary>
		/// Gets the type to map from
		/// </summary>
		public Type SourceType
		{
			get
			{
				return typeof(ActParticipation);
			}
		}

		/// <summary>
		/// Gets the type to map to
		/// </summary>
		public Type TargetType
		{
			get
			{
				return typeof(DbActParticipation);
			}
		}

		/// <summary>
		/// Map an object to source type
		/// </summary>
		public object MapToSource(object o)
		{
			// Null is rejected here with an exception, whereas the typed overloads return null for
			// null input.
			if (o == null) throw new ArgumentNullException(nameof(o));
			DbActParticipation instance;
			// A wrong runtime type makes the cast throw; the catch rewraps that as an
			// ArgumentException naming the expected type, with the original as its inner
			// exception.
			try
			{
				instance = (DbActParticipation)o;
			}
			catch (Exception ex)
			{
				throw new ArgumentException(String.Format("Expected instance of {0}", typeof(DbActParticipation)), "instance", ex);
			}
			// The argument is now statically a DbActParticipation, so this call resolves to the
			// typed overload and does not call this method again.
			return this.MapToSource(instance);
		}
		/// <summary>
		/// Map an object to target type
		/// </summary>
		public object MapToTarget(object o)
		{
			if (o == null) throw new ArgumentNullException(nameof(o));
			ActParticipation instance;
			try
			{
				instance = (ActParticipation)o;
			}
			catch (Exception ex)
			{
				throw new ArgumentException(String.Format("Expected instance of {0}", typeof(ActParticipation)), "instance", ex);
			}
			// As above, the static type ActParticipation selects the typed MapToTarget overload.
			return this.MapToTarget(instance);
		}
		/// <summary>
		/// Convert the model type to target
		/// </summary>
		/// <returns>Converted instance.</returns>
		/// <param name="instance">Instance to convert.</param>
		public DbActParticipation MapToTarget(ActParticipation instance)
		{
			// A null model maps to null instead of throwing.
			if (instance == null)
				return null;
			DbActParticipation retVal = new DbActParticipation();
			// Each nullable field is copied only when it has a value; when Key is empty, for
			// example, retVal.Key keeps whatever the new DbActParticipation started with.
			if (instance.Key.HasValue)
				retVal.Key = instance.Key.Value;
			if (instance.ParticipationRoleKey.HasValue)
				retVal.ParticipationRoleKey = instance.ParticipationRoleKey.Value;
			if (instance.Quantity.HasValue)
				retVal.Quantity = instance.Quantity.Value;
			// The model's player entity is stored as the row's TargetKey.
			if (instance.PlayerEntityKey.HasValue)
				retVal.TargetKey = instance.PlayerEntityKey.Value;
			if (instance.ClassificationKey.HasValue)
				retVal.ClassificationKey = instance.ClassificationKey.Value;
			// ExternalKey is copied as is, null included.
			retVal.ExternalKey = instance.ExternalKey;
			if (instance.SourceEntityKey.HasValue)
				retVal.SourceKey = instance.SourceEntityKey.Value;
			if (instance.EffectiveVersionSequenceId.HasValue)
				retVal.EffectiveVersionSequenceId = instance.EffectiveVersionSequenceId.Value;
			if (instance.ObsoleteVersionSequenceId.HasValue)
				retVal.ObsoleteVersionSequenceId = instance.ObsoleteVersionSequenceId.Value;
			return retVal;
		}

		/// <summary>
		/// Convert the instance to source
		/// </summary>
		/// <returns>Converted instance.</returns>
		/// <param name="instance">Instance to convert.</param>
		public ActParticipation MapToSource(DbActParticipation instance)
		{
			if (instance == null)
				return null;
			ActParticipation retVal = new ActParticipation();
			// Key, role, target, source and effective sequence are assigned with no HasValue
			// check, while quantity, classification and obsolete sequence are copied only when
			// present on the row.
			retVal.Key = instance.Key;
			retVal.ParticipationRoleKey = instance.ParticipationRoleKey;
			if (instance.Quantity.HasValue)
				retVal.Quantity = instance.Quantity.Value;
			retVal.PlayerEntityKey = instance.TargetKey;
			if (instance.ClassificationKey.HasValue)
				retVal.ClassificationKey = instance.ClassificationKey.Value;
			retVal.ExternalKey = instance.ExternalKey;
			retVal.SourceEntityKey = instance.SourceKey;
			retVal.EffectiveVersionSequenceId = instance.EffectiveVersionSequenceId;
			if (instance.ObsoleteVersionSequenceId.HasValue)
				retVal.ObsoleteVersionSequenceId = instance.ObsoleteVersionSequenceId.Value;
			return retVal;
		}

	}
}
