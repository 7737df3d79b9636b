/*
 * Converts a SubstanceAdministration model to and from two persistence rows.
 * DbSubstanceAdministration holds route, dose unit, site, dose quantity and sequence. DbActVersion
 * holds template, class, mood, times, status, authorship and the version chain. SourceType,
 * TargetType and the object-typed MapToSource and MapToTarget deal with DbSubstanceAdministration
 * only. The DbActVersion pair is an explicit interface implementation, reached only through an
 * IModelMapper<SubstanceAdministration, DbActVersion> reference. Each target row is built
 * separately from the same instance, and each MapToSource fills in only the model fields its own
 * row carries.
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
	/// SubstanceAdministration to DbSubstanceAdministration model mapper.
	/// </summary>
	public sealed class SubstanceAdministrationToDbSubstanceAdministrationModelMapper : IModelMapper, IModelMapper<SubstanceAdministration, DbSubstanceAdministration>, IModelMapper<SubstanceAdministration, DbActVersion>
	{
		/// <summary>
		/// Map
		/// </summary>
		private ModelMapper m_mapper;

		/// <summary>
		/// SubstanceAdministrationToDbSubstanceAdministrationModelMapper
		/// </summary>
		public SubstanceAdministrationToDbSubstanceAdministrationModelMapper(ModelMapper mapper)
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
				return typeof(SubstanceAdministration);
			}
		}

		/// <summary>
		/// Gets the type to map to
		/// </summary>
		public Type TargetType
		{
			get
			{
				// Only DbSubstanceAdministration is reported here, even though the class also maps
				// to DbActVersion through the second interface.
				return typeof(DbSubstanceAdministration);
			}
		}

		/// <summary>
		/// Map an object to source type
		/// </summary>
		public object MapToSource(object o)
		{
			if (o == null) throw new ArgumentNullException(nameof(o));
			DbSubstanceAdministration o2;
			// A failed cast is caught and rethrown as an ArgumentException that names the expected
			// type and keeps the cast error as its inner exception.
			try
			{
				o2 = (DbSubstanceAdministration)o;
			}
			catch (Exception ex)
			{
				throw new ArgumentException(String.Format("Expected instance of {0}", typeof(DbSubstanceAdministration)), "instance", ex);
			}
			// With o2 statically typed, this resolves to the typed DbSubstanceAdministration
			// overload rather than recursing.
			return this.MapToSource(o2);
		}
		/// <summary>
		/// Map an object to target type
		/// </summary>
		public object MapToTarget(object o)
		{
			if (o == null) throw new ArgumentNullException(nameof(o));
			SubstanceAdministration o2;
			try
			{
				o2 = (SubstanceAdministration)o;
			}
			catch (Exception ex)
			{
				throw new ArgumentException(String.Format("Expected instance of {0}", typeof(SubstanceAdministration)), "instance", ex);
			}
			// The public typed MapToTarget chosen here returns DbSubstanceAdministration, never
			// DbActVersion.
			return this.MapToTarget(o2);
		}
		/// <summary>
		/// Convert the model type to target
		/// </summary>
		/// <returns>Converted instance.</returns>
		/// <param name="instance">Instance to convert.</param>
		public DbSubstanceAdministration MapToTarget(SubstanceAdministration instance)
		{
			// A null model maps to null instead of throwing.
			if (instance == null)
				return null;
			DbSubstanceAdministration retVal = new DbSubstanceAdministration();
			// The row's ParentKey takes the model's VersionKey, not its Key, so the row is tied to
			// one version of the act; MapToSource puts ParentKey back into VersionKey.
			if (instance.VersionKey.HasValue)
				retVal.ParentKey = instance.VersionKey.Value;
			// Nullable keys are copied only when set; with RouteKey null, for example,
			// RouteConceptKey keeps the value the new row started with.
			if (instance.RouteKey.HasValue)
				retVal.RouteConceptKey = instance.RouteKey.Value;
			if (instance.DoseUnitKey.HasValue)
				retVal.DoseUnitConceptKey = instance.DoseUnitKey.Value;
			if (instance.SiteKey.HasValue)
				retVal.SiteConceptKey = instance.SiteKey.Value;
			// DoseQuantity is assigned directly here, but the reverse map copies it only when the
			// row's value is present.
			retVal.DoseQuantity = instance.DoseQuantity;
			if (instance.SequenceId.HasValue)
				retVal.SequenceId = instance.SequenceId.Value;
			return retVal;
		}

		/// <summary>
		/// Convert the instance to source
		/// </summary>
		/// <returns>Converted instance.</returns>
		/// <param name="instance">Instance to convert.</param>
		public SubstanceAdministration MapToSource(DbSubstanceAdministration instance)
		{
			if (instance == null)
				return null;
			SubstanceAdministration retVal = new SubstanceAdministration();
			// Only the detail fields are restored here; Key and every act-version field stay unset
			// and are filled only by the DbActVersion mapping.
			retVal.VersionKey = instance.ParentKey;
			retVal.RouteKey = instance.RouteConceptKey;
			retVal.DoseUnitKey = instance.DoseUnitConceptKey;
			retVal.SiteKey = instance.SiteConceptKey;
			// DoseQuantity and SequenceId are copied only when the row has them, leaving the
			// model's own defaults otherwise.
			if (instance.DoseQuantity.HasValue)
				retVal.DoseQuantity = instance.DoseQuantity.Value;
			if (instance.SequenceId.HasValue)
				retVal.SequenceId = instance.SequenceId.Value;
			return retVal;
		}

		/// <summary>
		/// Convert the model type to target
		/// </summary>
		/// <returns>Converted instance.</returns>
		/// <param name="instance">Instance to convert.</param>
		DbActVersion IModelMapper<SubstanceAdministration, DbActVersion>.MapToTarget(SubstanceAdministration instance)
		{
			// As an explicit interface member, this runs only when called through the DbActVersion
			// interface; calling MapToTarget on the class picks the DbSubstanceAdministration
			// overload.
			if (instance == null)
				return null;
			DbActVersion retVal = new DbActVersion();
			if (instance.TemplateKey.HasValue)
				retVal.TemplateKey = instance.TemplateKey.Value;
			if (instance.ClassConceptKey.HasValue)
				retVal.ClassConceptKey = instance.ClassConceptKey.Value;
			if (instance.MoodConceptKey.HasValue)
				retVal.MoodConceptKey = instance.MoodConceptKey.Value;
			// IsNegated and IsHeadVersion are assigned with no check, so the model's value, false
			// included, is always written to the row.
			retVal.IsNegated = instance.IsNegated;
			if (instance.ActTime.HasValue)
				retVal.ActTime = instance.ActTime.Value;
			if (instance.StartTime.HasValue)
				retVal.StartTime = instance.StartTime.Value;
			if (instance.StopTime.HasValue)
				retVal.StopTime = instance.StopTime.Value;
			if (instance.ReasonConceptKey.HasValue)
				retVal.ReasonConceptKey = instance.ReasonConceptKey.Value;
			if (instance.ObsoletionReasonKey.HasValue)
				retVal.ObsoletionReasonKey = instance.ObsoletionReasonKey.Value;
			if (instance.StatusConceptKey.HasValue)
				retVal.StatusConceptKey = instance.StatusConceptKey.Value;
			if (instance.TypeConceptKey.HasValue)
				retVal.TypeConceptKey = instance.TypeConceptKey.Value;
			if (instance.VersionKey.HasValue)
				retVal.VersionKey = instance.VersionKey.Value;
			if (instance.Key.HasValue)
				retVal.Key = instance.Key.Value;
			if (instance.GeoTagKey.HasValue)
				retVal.GeoTagKey = instance.GeoTagKey.Value;
			// Renamed pairs: VersionSequence becomes VersionSequenceId and PreviousVersionKey
			// becomes ReplacesVersionKey, and the reverse map swaps them back by the same pairs.
			if (instance.VersionSequence.HasValue)
				retVal.VersionSequenceId = instance.VersionSequence.Value;
			if (instance.PreviousVersionKey.HasValue)
				retVal.ReplacesVersionKey = instance.PreviousVersionKey.Value;
			retVal.IsHeadVersion = instance.IsHeadVersion;
			if (instance.CreatedByKey.HasValue)
				retVal.CreatedByKey = instance.CreatedByKey.Value;
			if (instance.ObsoletedByKey.HasValue)
				retVal.ObsoletedByKey = instance.ObsoletedByKey.Value;
			// CreationTime is copied directly, while ObsoletionTime is copied only when set.
			retVal.CreationTime = instance.CreationTime;
			if (instance.ObsoletionTime.HasValue)
				retVal.ObsoletionTime = instance.ObsoletionTime.Value;
			return retVal;
		}


		/// <summary>
		/// Convert the instance to source
		/// </summary>
		/// <returns>Converted instance.</returns>
		/// <param name="instance">Instance to convert.</param>
		SubstanceAdministration IModelMapper<SubstanceAdministration, DbActVersion>.MapToSource(DbActVersion instance)
		{
			// A null row maps to null; the object-typed MapToSource casts only to
			// DbSubstanceAdministration and so does not lead here.
			if (instance == null)
				return null;
			SubstanceAdministration retVal = new SubstanceAdministration();
			if (instance.TemplateKey.HasValue)
				retVal.TemplateKey = instance.TemplateKey.Value;
			// Class, mood, status, type, version key, key and creator are assigned from the row
			// without a HasValue check; the other nullable fields are copied only when the row has
			// a value.
			retVal.ClassConceptKey = instance.ClassConceptKey;
			retVal.MoodConceptKey = instance.MoodConceptKey;
			retVal.IsNegated = instance.IsNegated;
			if (instance.ActTime.HasValue)
				retVal.ActTime = instance.ActTime.Value;
			if (instance.StartTime.HasValue)
				retVal.StartTime = instance.StartTime.Value;
			if (instance.StopTime.HasValue)
				retVal.StopTime = instance.StopTime.Value;
			if (instance.ReasonConceptKey.HasValue)
				retVal.ReasonConceptKey = instance.ReasonConceptKey.Value;
			if (instance.ObsoletionReasonKey.HasValue)
				retVal.ObsoletionReasonKey = instance.ObsoletionReasonKey.Value;
			retVal.StatusConceptKey = instance.StatusConceptKey;
			retVal.TypeConceptKey = instance.TypeConceptKey;
			retVal.VersionKey = instance.VersionKey;
			retVal.Key = instance.Key;
			if (instance.GeoTagKey.HasValue)
				retVal.GeoTagKey = instance.GeoTagKey.Value;
			if (instance.VersionSequenceId.HasValue)
				retVal.VersionSequence = instance.VersionSequenceId.Value;
			if (instance.ReplacesVersionKey.HasValue)
				retVal.PreviousVersionKey = instance.ReplacesVersionKey.Value;
			retVal.IsHeadVersion = instance.IsHeadVersion;
			retVal.CreatedByKey = instance.CreatedByKey;
			if (instance.ObsoletedByKey.HasValue)
				retVal.ObsoletedByKey = instance.ObsoletedByKey.Value;
			// CreationTime is taken as is, mirroring MapToTarget; ObsoletionTime is copied only
			// when present.
			retVal.CreationTime = instance.CreationTime;
			if (instance.ObsoletionTime.HasValue)
				retVal.ObsoletionTime = instance.ObsoletionTime.Value;
			return retVal;
		}

	}
}
