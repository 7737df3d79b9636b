/*
 * Maps a CarePlan to two database shapes: a DbCarePlan row holding the plan-specific fields and a
 * DbActVersion row holding the fields it shares with any act. The public typed pair and the
 * object-typed pair cover only DbCarePlan, which is also what SourceType and TargetType report. A
 * DbCarePlan produced here therefore carries just Title and CarePathwayKey. The DbActVersion
 * conversion is implemented explicitly and can only be reached through a reference typed as
 * IModelMapper<CarePlan, DbActVersion>. Each MapToSource creates its own new CarePlan, so a plan
 * read through either one holds only that side's fields.
 */
using System;
using TormeRo.Core.Model.Map.Builder;
using TormeRo.Core.Model.Map;
using TormeRo.Core.Model.Acts;
using TormeRo.Persistence.Data.Model.Acts;
namespace TormeRo.Persistence.Data.ModelMap
{
	/// <summary>
	/// A model mapper capable of serializing and deserializing the object TormeRo.Core.Model.Acts.CarePlan to TormeRo.Persistence.Data.Model.Acts.DbCarePlan
	/// </summary>
	public  sealed class CarePlanToDbCarePlanModelMapper : IModelMapper<CarePlan, DbCarePlan>, IModelMapper<CarePlan,DbActVersion>
	{
		private ModelMapper m_mapper;
		///<summary>
		/// CarePlan Model Mapper
		///</summary>
		public CarePlanToDbCarePlanModelMapper(ModelMapper mapper)
		{
			this.m_mapper = mapper;
		}
		/// <summary>
		/// Gets the source type
		/// </summary>
		public System.Type SourceType { get { return typeof(CarePlan); } }
		/// <summary>
		/// Gets the destination type
		/// </summary>
		public System.Type TargetType { get { return typeof(DbCarePlan); } }
		/// <summary>
		/// Map <paramref name="o"/> to source (<see cref="TormeRo.Core.Model.Acts.CarePlan"/>
		/// </summary>
		public object MapToSource(object o)
		{
			// Null is rejected with an exception here, in contrast to the typed overload's null
			// return.
			if (o == null) throw new ArgumentNullException(nameof(o));
			DbCarePlan value = null;

			try
			{
				value = (DbCarePlan)o;
			}
			catch (System.Exception e)
			{
				// Only DbCarePlan is accepted on this path; a DbActVersion passed here fails the
				// cast and is reported as an ArgumentException.
				throw new ArgumentException($"Expected instance of {typeof(DbCarePlan)}", "instance", e);
			}
			// The static type DbCarePlan routes this to the typed MapToSource, not to the explicit
			// DbActVersion implementation.
			return this.MapToSource(value);
		}
		/// <summary>
		/// Map <paramref name="o"/> to target (<see cref="TormeRo.Persistence.Data.Model.Acts.DbCarePlan"/>
		/// </summary>
		public object MapToTarget(object o)
		{
			if (o == null) throw new ArgumentNullException(nameof(o));
			CarePlan value = null;

			try
			{
				value = (CarePlan)o;
			}
			catch (System.Exception e)
			{
				throw new ArgumentException($"Expected instance of {typeof(CarePlan)}", "instance", e);
			}
			// Routes to the DbCarePlan MapToTarget; the DbActVersion conversion is never reached
			// from this object-typed method.
			return this.MapToTarget(value);
		}
		/// <summary>
		/// Maps a <see cref="TormeRo.Core.Model.Acts.CarePlan"/> to a <see cref="TormeRo.Persistence.Data.Model.Acts.DbCarePlan" />
		/// </summary>
		public DbCarePlan MapToTarget(CarePlan instance)
		{
			// Null in gives null out.
			if (instance == null) return null;
			var retVal = new DbCarePlan();
			// Only the plan-specific fields are written; act fields such as Key, VersionKey or
			// StatusConceptKey are left at the new DbCarePlan's defaults.
			retVal.Title = instance.Title;
			// CarePathwayKey is copied only when present, so a plan outside any pathway leaves the
			// row's key at its default.
			if (instance.CarePathwayKey.HasValue) retVal.CarePathwayKey = instance.CarePathwayKey.Value;
			return retVal;
		}
		///<summary>
		/// Maps <see cref="TormeRo.Persistence.Data.Model.Acts.DbCarePlan"/> to the <see cref="TormeRo.Core.Model.Acts.CarePlan"/> model class
		///</summary>
		public CarePlan MapToSource(DbCarePlan instance)
		{
			// The resulting CarePlan has only Title and CarePathwayKey set; its act-level
			// properties keep the defaults of a new CarePlan.
			if (instance == null) return null;
			var retVal = new CarePlan();
			retVal.Title = instance.Title;
			if (instance.CarePathwayKey.HasValue) retVal.CarePathwayKey = instance.CarePathwayKey.Value;
			return retVal;
		}


        /// <summary>
        /// Explicit interface implementation, so it is not visible on a variable typed as the
        /// mapper class and is used only through the IModelMapper&lt;CarePlan, DbActVersion&gt;
        /// interface.
        /// </summary>
        DbActVersion IModelMapper<CarePlan, DbActVersion>.MapToTarget(CarePlan instance)
        {
			if (instance == null) return null;
			var retVal = new DbActVersion();
			// These assignments follow the same rule as the Act mapper: each nullable key or time
			// is copied only when it has a value.
			if (instance.TemplateKey.HasValue) retVal.TemplateKey = instance.TemplateKey.Value;
			if (instance.ClassConceptKey.HasValue) retVal.ClassConceptKey = instance.ClassConceptKey.Value;
			if (instance.MoodConceptKey.HasValue) retVal.MoodConceptKey = instance.MoodConceptKey.Value;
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
			// VersionSequence and PreviousVersionKey are renamed to VersionSequenceId and
			// ReplacesVersionKey on the row.
			if (instance.VersionSequence.HasValue) retVal.VersionSequenceId = instance.VersionSequence.Value;
			if (instance.PreviousVersionKey.HasValue) retVal.ReplacesVersionKey = instance.PreviousVersionKey.Value;
			retVal.IsHeadVersion = instance.IsHeadVersion;
			if (instance.CreatedByKey.HasValue) retVal.CreatedByKey = instance.CreatedByKey.Value;
			if (instance.ObsoletedByKey.HasValue) retVal.ObsoletedByKey = instance.ObsoletedByKey.Value;
			retVal.CreationTime = instance.CreationTime;
			if (instance.ObsoletionTime.HasValue) retVal.ObsoletionTime = instance.ObsoletionTime.Value;
			return retVal;
        }

        /// <summary>
        /// Builds a CarePlan from the shared act row alone, so Title and CarePathwayKey stay at
        /// their defaults.
        /// </summary>
        CarePlan IModelMapper<CarePlan, DbActVersion>.MapToSource(DbActVersion instance)
        {
			if (instance == null) return null;

			var retVal = new CarePlan();
			if (instance.TemplateKey.HasValue) retVal.TemplateKey = instance.TemplateKey.Value;
			// ClassConceptKey, MoodConceptKey, StatusConceptKey, TypeConceptKey, VersionKey, Key
			// and CreatedByKey are assigned directly, while the other optional values keep a
			// HasValue test.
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
			if (instance.VersionSequenceId.HasValue) retVal.VersionSequence = instance.VersionSequenceId.Value;
			// Reverses the renaming done in MapToTarget: ReplacesVersionKey returns to
			// PreviousVersionKey.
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
