/*
 * Converts act tags between the core ActTag model and the DbActTag row, in both directions. Tags
 * carry a creator key, creation time, obsoleting key and obsoletion time instead of version
 * sequence ids. Each untyped entry point rejects null, casts, and forwards to the typed overload.
 * The typed overload builds a fresh object and copies the fields one by one.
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
	/// Act tag to database ACT tag mapper.
	/// </summary>
	/// <seealso cref="TormeRo.Core.Model.Map.Builder.IModelMapper" />
	/// <seealso cref="TormeRo.Core.Model.Map.Builder.IModelMapper&lt;TormeRo.Core.Model.DataTypes.ActTag, TormeRo.Persistence.Data.Model.Extensibility.DbActTag&gt;" />
	public sealed class ActTagToDbActTagModelMapper : IModelMapper, IModelMapper<ActTag, DbActTag>
	{
		private ModelMapper m_mapper;
		public ActTagToDbActTagModelMapper(ModelMapper mapper) {
			m_mapper = mapper;
		}
		/// <summary>
		///     Source type which is being mapped.
		/// </summary>
		/// <value>The type of the source.</value>
		public Type SourceType => typeof(ActTag);

		/// <summary>
		///     Target type which is being mapped.
		/// </summary>
		/// <value>The type of the target.</value>
		public Type TargetType => typeof(DbActTag);

		/// <summary>
		///     Maps to source.
		/// </summary>
		/// <param name="o">The o.</param>
		public object MapToSource(object o)
		{
			// Null throws here, but the typed MapToSource returns null for a null row.
			if (o == null)
			{
				throw new ArgumentNullException(nameof(o));
			}

			DbActTag instance;

			// A non-DbActTag argument makes the cast throw. That error becomes the inner exception
			// of an ArgumentException.
			try
			{
				instance = (DbActTag)o;
			}
			catch (Exception ex)
			{
				throw new ArgumentException($"Expected instance of {typeof(DbActTag)}", nameof(instance), ex);
			}

			// Overload resolution on the static type DbActTag picks the typed MapToSource below.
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

			ActTag instance;

			try
			{
				instance = (ActTag)o;
			}
			catch (Exception ex)
			{
				throw new ArgumentException($"Expected instance of {typeof(ActTag)}", nameof(instance), ex);
			}

			return MapToTarget(instance);
		}

		/// <summary>
		/// Nullable keys and the obsoletion time are copied only when set. CreationTime, TagKey and
		/// Value are copied unconditionally.
		/// </summary>
		public DbActTag MapToTarget(ActTag instance)
		{
			if (instance == null)
				return null;
			var retVal = new DbActTag();
			if(instance.SourceEntityKey.HasValue)
				retVal.SourceKey = instance.SourceEntityKey.Value;
			if(instance.Key.HasValue)
				retVal.Key = instance.Key.Value;
			if(instance.CreatedByKey.HasValue)
				retVal.CreatedByKey = instance.CreatedByKey.Value;
			retVal.CreationTime = instance.CreationTime;
			if(instance.ObsoletedByKey.HasValue)
				retVal.ObsoletedByKey = instance.ObsoletedByKey.Value;
			if(instance.ObsoletionTime.HasValue)
				retVal.ObsoletionTime = instance.ObsoletionTime.Value;
			retVal.TagKey = instance.TagKey;
			retVal.Value = instance.Value;
			return retVal;
		}

		/// <summary>
		/// Returns null for a null row instead of throwing.
		/// </summary>
		public ActTag MapToSource(DbActTag instance)
		{
			if (instance == null)
				return null;
			var retVal = new ActTag();
			retVal.SourceEntityKey = instance.SourceKey;
			retVal.Key = instance.Key;
			retVal.CreatedByKey = instance.CreatedByKey;
			retVal.CreationTime = instance.CreationTime;
			// The obsoleting key and time are copied only when present, so a row without them
			// gives a model with both unset.
			if (instance.ObsoletedByKey.HasValue)
				retVal.ObsoletedByKey = instance.ObsoletedByKey.Value;
			if(instance.ObsoletionTime.HasValue)
				retVal.ObsoletionTime = instance.ObsoletionTime.Value;
			retVal.TagKey = instance.TagKey;
			retVal.Value = instance.Value;
			return retVal;
		}
	}
}
