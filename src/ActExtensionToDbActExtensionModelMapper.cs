/*
 * Converts act extension records between the core ActExtension model and the DbActExtension
 * persistence row, in both directions. The object-typed MapToSource and MapToTarget check and cast
 * their argument, then pass it to the matching typed overload. That overload builds a new instance
 * and copies the keys, the extension value and the version sequence ids field by field. No mapping
 * call changes a field of the mapper, so calls can come in any order.
 */
using TormeRo.Core.Model.DataTypes;
using TormeRo.Core.Model.Map;
using TormeRo.Core.Model.Map.Builder;
using TormeRo.Persistence.Data.Model.Acts;
using TormeRo.Persistence.Data.Model.Extensibility;
using System;

namespace TormeRo.Persistence.Data.ModelMap
{
	/// <summary>
	/// Act extension to database ACT extension mapper.
	/// </summary>
	/// <seealso cref="TormeRo.Core.Model.Map.Builder.IModelMapper" />
	/// <seealso cref="TormeRo.Core.Model.Map.Builder.IModelMapper&lt;TormeRo.Core.Model.DataTypes.ActExtension, TormeRo.Persistence.Data.Model.Extensibility.DbActExtension&gt;" />
	public sealed class ActExtensionToDbActExtensionModelMapper : IModelMapper, IModelMapper<ActExtension, DbActExtension>
	{
		private ModelMapper m_mapper;
		public ActExtensionToDbActExtensionModelMapper(ModelMapper mapper) {
			m_mapper = mapper;
		}
		/// <summary>
		///     Source type which is being mapped.
		/// </summary>
		/// <value>The type of the source.</value>
		public Type SourceType => typeof(ActExtension);

		/// <summary>
		///     Target type which is being mapped.
		/// </summary>
		/// <value>The type of the target.</value>
		public Type TargetType => typeof(DbActExtension);

		/// <summary>
		///     Maps to source.
		/// </summary>
		/// <param name="o">The o.</param>
		public object MapToSource(object o)
		{
			// A null argument throws here, but the typed overload returns null for null. Callers
			// of this untyped entry point must screen out nulls first.
			if (o == null)
			{
				throw new ArgumentNullException(nameof(o));
			}

			DbActExtension instance;

			// The cast throws InvalidCastException for any other type. It is rethrown as
			// ArgumentException, naming the parameter "instance" and keeping the cast error as the
			// inner exception.
			try
			{
				instance = (DbActExtension)o;
			}
			catch (Exception ex)
			{
				throw new ArgumentException($"Expected instance of {typeof(DbActExtension)}", nameof(instance), ex);
			}

			// The static type of instance is DbActExtension, so overload resolution picks the
			// typed MapToSource rather than this method.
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

			ActExtension instance;

			try
			{
				instance = (ActExtension)o;
			}
			catch (Exception ex)
			{
				throw new ArgumentException($"Expected instance of {typeof(ActExtension)}", nameof(instance), ex);
			}

			return MapToTarget(instance);
		}

		/// <summary>
		/// Nullable model values are copied only when set. An unset key, source key, type key or
		/// sequence id leaves whatever the new DbActExtension holds.
		/// </summary>
		public DbActExtension MapToTarget(ActExtension instance)
        {
			if (instance == null)
				return null;
			var retVal = new DbActExtension();
			if(instance.Key.HasValue)
				retVal.Key = instance.Key.Value;
			if(instance.SourceEntityKey.HasValue)
				retVal.SourceKey = instance.SourceEntityKey.Value;
			if(instance.ExtensionTypeKey.HasValue)
				retVal.ExtensionTypeKey = instance.ExtensionTypeKey.Value;
			retVal.Value = instance.ExtensionValueData;
			if(instance.EffectiveVersionSequenceId.HasValue)
				retVal.EffectiveVersionSequenceId = instance.EffectiveVersionSequenceId.Value;
			if(instance.ObsoleteVersionSequenceId.HasValue)
				retVal.ObsoleteVersionSequenceId = instance.ObsoleteVersionSequenceId.Value;
			return retVal;
        }

		/// <summary>
		/// Most fields are copied back directly. Only the obsolete sequence id is guarded, so it
		/// stays unset on the model when the row has none.
		/// </summary>
		public ActExtension MapToSource(DbActExtension instance)
		{
			if (instance == null)
				return null;
			var retVal = new ActExtension();
			retVal.Key = instance.Key;
			retVal.SourceEntityKey = instance.SourceKey;
			retVal.ExtensionTypeKey = instance.ExtensionTypeKey;
			retVal.ExtensionValueData = instance.Value;
			retVal.EffectiveVersionSequenceId = instance.EffectiveVersionSequenceId;
			if (instance.ObsoleteVersionSequenceId.HasValue)
				retVal.ObsoleteVersionSequenceId = instance.ObsoleteVersionSequenceId.Value;
			return retVal;
		}
	}
}
