/*
 * Converts act notes between the core ActNote model and the DbActNote row, in both directions.
 * Each object-typed entry point rejects null, casts to the expected class and hands off to the
 * typed overload. The typed overload copies the source key, text, note key, author key and version
 * sequence ids. Toward the row, unset nullable values are skipped. Back toward the model, most
 * values are assigned directly.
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
	/// Act note to database ACT note mapper.
	/// </summary>
	/// <seealso cref="TormeRo.Core.Model.Map.Builder.IModelMapper" />
	/// <seealso cref="TormeRo.Core.Model.Map.Builder.IModelMapper&lt;TormeRo.Core.Model.DataTypes.ActNote, TormeRo.Persistence.Data.Model.Extensibility.DbActNote&gt;" />
	public sealed class ActNoteToDbActNoteModelMapper : IModelMapper, IModelMapper<ActNote, DbActNote>
	{
		private ModelMapper m_mapper;
		public ActNoteToDbActNoteModelMapper(ModelMapper mapper) {
			m_mapper = mapper;
		}
		/// <summary>
		///     Source type which is being mapped.
		/// </summary>
		/// <value>The type of the source.</value>
		public Type SourceType => typeof(ActNote);

		/// <summary>
		///     Target type which is being mapped.
		/// </summary>
		/// <value>The type of the target.</value>
		public Type TargetType => typeof(DbActNote);

		/// <summary>
		///     Maps to source.
		/// </summary>
		/// <param name="o">The o.</param>
		public object MapToSource(object o)
		{
			// Throws on null here, whereas the typed MapToSource returns null for a null row.
			if (o == null)
			{
				throw new ArgumentNullException(nameof(o));
			}

			DbActNote instance;

			// A wrong runtime type makes the cast fail. The failure is rethrown as
			// ArgumentException carrying the cast error inside.
			try
			{
				instance = (DbActNote)o;
			}
			catch (Exception ex)
			{
				throw new ArgumentException($"Expected instance of {typeof(DbActNote)}", nameof(instance), ex);
			}

			// The static type DbActNote steers overload resolution to the typed MapToSource below.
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

			ActNote instance;

			try
			{
				instance = (ActNote)o;
			}
			catch (Exception ex)
			{
				throw new ArgumentException($"Expected instance of {typeof(ActNote)}", nameof(instance), ex);
			}

			return MapToTarget(instance);
		}

		/// <summary>
		/// Only set nullable keys and sequence ids are copied. Text is assigned as is, so a null
		/// text stays null on the row.
		/// </summary>
		public DbActNote MapToTarget(ActNote instance)
		{
			if (instance == null)
				return null;
			var retVal = new DbActNote();
			if(instance.SourceEntityKey.HasValue)
				retVal.SourceKey = instance.SourceEntityKey.Value;
			retVal.Text = instance.Text;
			if(instance.Key.HasValue)
				retVal.Key = instance.Key.Value;
			if(instance.AuthorKey.HasValue)
				retVal.AuthorKey = instance.AuthorKey.Value;
			if(instance.EffectiveVersionSequenceId.HasValue)
				retVal.EffectiveVersionSequenceId = instance.EffectiveVersionSequenceId.Value;
			if(instance.ObsoleteVersionSequenceId.HasValue)
				retVal.ObsoleteVersionSequenceId = instance.ObsoleteVersionSequenceId.Value;
			return retVal;
		}

		/// <summary>
		/// Everything except the obsolete sequence id is copied straight across. That id is set on
		/// the model only when the row has one.
		/// </summary>
		public ActNote MapToSource(DbActNote instance)
		{
			if (instance == null)
				return null;
			var retVal = new ActNote();
			retVal.SourceEntityKey = instance.SourceKey;
			retVal.Text = instance.Text;
			retVal.Key = instance.Key;
			retVal.AuthorKey = instance.AuthorKey;
			retVal.EffectiveVersionSequenceId = instance.EffectiveVersionSequenceId;
			if (instance.ObsoleteVersionSequenceId.HasValue)
				retVal.ObsoleteVersionSequenceId = instance.ObsoleteVersionSequenceId.Value;
			return retVal;
		}
	}
}
