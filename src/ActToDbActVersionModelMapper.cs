/*
 * Converts an Act domain model to and from its DbActVersion database row, property by property,
 * building a new object each time. The two object-typed methods reject null, cast their argument
 * and hand it to the strongly typed overloads. A wrong type therefore surfaces as an
 * ArgumentException wrapping the cast failure, while the typed overloads simply return null for
 * null. Nullable values are written only when present, so an absent value leaves the new object's
 * own default in place. Two properties change names on the way: VersionSequence pairs with
 * VersionSequenceId, and PreviousVersionKey pairs with ReplacesVersionKey.
 */
using System;
using TormeRo.Core.Model.Map.Builder;
using TormeRo.Core.Model.Map;
using TormeRo.Core.Model.Acts;
using TormeRo.Persistence.Data.Model.Acts;
namespace TormeRo.Persistence.Data.ModelMap
{
	/// <summary>
	/// A model mapper capable of serializing and deserializing the object TormeRo.Core.Model.Acts.Act to TormeRo.Persistence.Data.Model.Acts.DbActVersion
	/// </summary>
	public  sealed class ActToDbActVersionModelMapper : IModelMapper<Act, DbActVersion>
	{
		private ModelMapper m_mapper;
		///<summary>
		/// Act Model Mapper
		///</summary>
		public ActToDbActVersionModelMapper(ModelMapper mapper)
		{
			this.m_mapper = mapper;
		}
		/// <summary>
		/// Gets the source type
		/// </summary>
		public System.Type SourceType { get { return typeof(Act); } }
		/// <summary>
		/// Gets the destination type
		/// </summary>
		public System.Type TargetType { get { return typeof(DbActVersion); } }
		/// <summary>
		/// Map <paramref name="o"/> to source (<see cref="TormeRo.Core.Model.Acts.Act"/>
		/// </summary>
		public object MapToSource(object o)
		{
			// Null is rejected here with an exception, unlike the typed overload, which quietly
			// returns null.
			if (o == null) throw new ArgumentNullException(nameof(o));
			DbActVersion value = null;

			// A direct cast rather than "as": any other type throws InvalidCastException, which is
			// rethrown as ArgumentException with the cast failure kept as the inner exception.
			try
			{
				value = (DbActVersion)o;
			}
			catch (System.Exception e)
			{
				throw new ArgumentException($"Expected instance of {typeof(DbActVersion)}", "instance", e);
			}
			// Because value is statically typed DbActVersion, overload resolution picks the typed
			// MapToSource rather than calling this method again.
			return this.MapToSource(value);
		}
		/// <summary>
		/// Map <paramref name="o"/> to target (<see cref="TormeRo.Persistence.Data.Model.Acts.DbActVersion"/>
		/// </summary>
		public object MapToTarget(object o)
		{
			if (o == null) throw new ArgumentNullException(nameof(o));
			Act value = null;

			try
			{
				value = (Act)o;
			}
			catch (System.Exception e)
			{
				throw new ArgumentException($"Expected instance of {typeof(Act)}", "instance", e);
			}
			// The static type Act selects the typed MapToTarget overload, so this is a hand-off
			// and not a recursive call.
			return this.MapToTarget(value);
		}
		/// <summary>
		/// Maps a <see cref="TormeRo.Core.Model.Acts.Act"/> to a <see cref="TormeRo.Persistence.Data.Model.Acts.DbActVersion" />
		/// </summary>
		public DbActVersion MapToTarget(Act instance)
		{
			// Null in gives null out, with no exception.
			if (instance == null) return null;
			var retVal = new DbActVersion();
			// Each nullable key is copied only when present; for example an Act whose
			// ReasonConceptKey is null leaves the row's ReasonConceptKey at whatever a freshly
			// constructed DbActVersion holds.
			if (instance.TemplateKey.HasValue) retVal.TemplateKey = instance.TemplateKey.Value;
			if (instance.ClassConceptKey.HasValue) retVal.ClassConceptKey = instance.ClassConceptKey.Value;
			if (instance.MoodConceptKey.HasValue) retVal.MoodConceptKey = instance.MoodConceptKey.Value;
			// IsNegated, IsHeadVersion and CreationTime are copied without a presence check, so
			// their values always carry over.
			retVal.IsNegated = instance.IsNegated;
			if (instance.ActTime.HasValue) retVal.ActTime = instance.ActTime.Value;
			if (instance.StartTime.HasValue) retVal.StartTime = instance.StartTime.Value;
			if (instance.StopTime.HasValue) retVal.StopTime = instance.StopTime.Value;
			if (instance.ReasonConceptKey.HasValue) retVal.ReasonConceptKey = instance.ReasonConceptKey.Value;
			if (instance.ObsoletionReasonKey.HasValue) retVal.ObsoletionReasonKey = instance.ObsoletionReasonKey.Value;
			if (instance.StatusConceptKey.HasValue) retVal.StatusConceptKey = instance.StatusConceptKey.Value;
			if (instance.TypeConceptKey.HasValue) retVal.TypeConceptKey = instance.TypeConceptKey.Value;
			if (instance.VersionKey.HasValue) retVal.VersionKey = instance.VersionKey.Value;
			if (instance.Key.HasValue) retVal.Key = instance.Key.Value;
			if (instance.GeoTagKey.HasValue) retVal.GeoTagKey = instance.GeoTagKey.Value;
			// Names differ between the two types here: VersionSequence goes to VersionSequenceId
			// and PreviousVersionKey to ReplacesVersionKey; MapToSource reverses both pairings.
			if (instance.VersionSequence.HasValue) retVal.VersionSequenceId = instance.VersionSequence.Value;
			if (instance.PreviousVersionKey.HasValue) retVal.ReplacesVersionKey = instance.PreviousVersionKey.Value;
			retVal.IsHeadVersion = instance.IsHeadVersion;
			if (instance.CreatedByKey.HasValue) retVal.CreatedByKey = instance.CreatedByKey.Value;
			if (instance.ObsoletedByKey.HasValue) retVal.ObsoletedByKey = instance.ObsoletedByKey.Value;
			retVal.CreationTime = instance.CreationTime;
			if (instance.ObsoletionTime.HasValue) retVal.ObsoletionTime = instance.ObsoletionTime.Value;
			return retVal;
		}
		///<summary>
		/// Maps <see cref="TormeRo.Persistence.Data.Model.Acts.DbActVersion"/> to the <see cref="TormeRo.Core.Model.Acts.Act"/> model class
		///</summary>
		public Act MapToSource(DbActVersion instance)
		{
			if (instance == null) return null;

			var retVal = new Act();
			if (instance.TemplateKey.HasValue) retVal.TemplateKey = instance.TemplateKey.Value;
			// Unlike TemplateKey above, these keys are assigned straight across with no presence
			// test, so the Act gets exactly what the row holds.
			retVal.ClassConceptKey = instance.ClassConceptKey;
			retVal.MoodConceptKey = instance.MoodConceptKey;
			retVal.IsNegated = instance.IsNegated;
			if (instance.ActTime.HasValue) retVal.ActTime = instance.ActTime.Value;
			if (instance.StartTime.HasValue) retVal.StartTime = instance.StartTime.Value;
			if (instance.StopTime.HasValue) retVal.StopTime = instance.StopTime.Value;
			if (instance.ReasonConceptKey.HasValue) retVal.ReasonConceptKey = instance.ReasonConceptKey.Value;
			if (instance.ObsoletionReasonKey.HasValue) retVal.ObsoletionReasonKey = instance.ObsoletionReasonKey.Value;
			retVal.StatusConceptKey = instance.StatusConceptKey;
			retVal.TypeConceptKey = instance.TypeConceptKey;
			retVal.VersionKey = instance.VersionKey;
			retVal.Key = instance.Key;
			if (instance.GeoTagKey.HasValue) retVal.GeoTagKey = instance.GeoTagKey.Value;
			// The reverse of the renaming in MapToTarget: VersionSequenceId returns to
			// VersionSequence and ReplacesVersionKey to PreviousVersionKey.
			if (instance.VersionSequenceId.HasValue) retVal.VersionSequence = instance.VersionSequenceId.Value;
			if (instance.ReplacesVersionKey.HasValue) retVal.PreviousVersionKey = instance.ReplacesVersionKey.Value;
			retVal.IsHeadVersion = instance.IsHeadVersion;
			retVal.CreatedByKey = instance.CreatedByKey;
			if (instance.ObsoletedByKey.HasValue) retVal.ObsoletedByKey = instance.ObsoletedByKey.Value;
			retVal.CreationTime = instance.CreationTime;
			if (instance.ObsoletionTime.HasValue) retVal.ObsoletionTime = instance.ObsoletionTime.Value;
			return retVal;
		}

	}
}
