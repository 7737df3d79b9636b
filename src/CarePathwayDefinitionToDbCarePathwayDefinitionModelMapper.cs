/*
 * Converts a CarePathwayDefinition to and from its DbCarePathwayDefinition database row by copying
 * each property into a freshly created object. The object-typed entry points reject null, cast the
 * argument and pass it to the matching typed overload. A cast failure becomes an ArgumentException
 * that carries the original exception. The strings Mnemonic, Name, Description and
 * EligibilityCriteria and the EnrollmentMode value are copied as they are, with no conversion.
 * Nullable keys and times are written only when they have a value.
 */
using System;
using TormeRo.Core.Model.Map.Builder;
using TormeRo.Core.Model.Map;
using TormeRo.Core.Model.Acts;
using TormeRo.Persistence.Data.Model.Acts;
namespace TormeRo.Persistence.Data.ModelMap
{
	/// <summary>
	/// A model mapper capable of serializing and deserializing the object TormeRo.Core.Model.Acts.CarePathwayDefinition to TormeRo.Persistence.Data.Model.Acts.DbCarePathwayDefinition
	/// </summary>
	public  sealed class CarePathwayDefinitionToDbCarePathwayDefinitionModelMapper : IModelMapper<CarePathwayDefinition, DbCarePathwayDefinition>
	{
		private ModelMapper m_mapper;
		///<summary>
		/// CarePathwayDefinition Model Mapper
		///</summary>
		public CarePathwayDefinitionToDbCarePathwayDefinitionModelMapper(ModelMapper mapper)
		{
			this.m_mapper = mapper;
		}
		/// <summary>
		/// Gets the source type
		/// </summary>
		public System.Type SourceType { get { return typeof(CarePathwayDefinition); } }
		/// <summary>
		/// Gets the destination type
		/// </summary>
		public System.Type TargetType { get { return typeof(DbCarePathwayDefinition); } }
		/// <summary>
		/// Map <paramref name="o"/> to source (<see cref="TormeRo.Core.Model.Acts.CarePathwayDefinition"/>
		/// </summary>
		public object MapToSource(object o)
		{
			// Null is an error on this untyped path, whereas the typed overload returns null for
			// null.
			if (o == null) throw new ArgumentNullException(nameof(o));
			DbCarePathwayDefinition value = null;

			try
			{
				value = (DbCarePathwayDefinition)o;
			}
			catch (System.Exception e)
			{
				// Any argument that is not a DbCarePathwayDefinition ends up here, wrapped so the
				// original InvalidCastException stays available as the inner exception.
				throw new ArgumentException($"Expected instance of {typeof(DbCarePathwayDefinition)}", "instance", e);
			}
			// The cast variable's static type selects the typed MapToSource overload.
			return this.MapToSource(value);
		}
		/// <summary>
		/// Map <paramref name="o"/> to target (<see cref="TormeRo.Persistence.Data.Model.Acts.DbCarePathwayDefinition"/>
		/// </summary>
		public object MapToTarget(object o)
		{
			if (o == null) throw new ArgumentNullException(nameof(o));
			CarePathwayDefinition value = null;

			try
			{
				value = (CarePathwayDefinition)o;
			}
			catch (System.Exception e)
			{
				throw new ArgumentException($"Expected instance of {typeof(CarePathwayDefinition)}", "instance", e);
			}
			// Dispatches to the typed MapToTarget overload because value is statically a
			// CarePathwayDefinition.
			return this.MapToTarget(value);
		}
		/// <summary>
		/// Maps a <see cref="TormeRo.Core.Model.Acts.CarePathwayDefinition"/> to a <see cref="TormeRo.Persistence.Data.Model.Acts.DbCarePathwayDefinition" />
		/// </summary>
		public DbCarePathwayDefinition MapToTarget(CarePathwayDefinition instance)
		{
			// A null definition maps to null rather than to an empty row.
			if (instance == null) return null;
			var retVal = new DbCarePathwayDefinition();
			// A missing Key is skipped, leaving the new row's Key at its constructed default.
			if (instance.Key.HasValue) retVal.Key = instance.Key.Value;
			// Text fields and EnrollmentMode are assigned by reference or value as they are, so a
			// null Name on the model gives a null Name on the row.
			retVal.Mnemonic = instance.Mnemonic;
			retVal.Name = instance.Name;
			retVal.Description = instance.Description;
			retVal.EnrollmentMode = instance.EnrollmentMode;
			retVal.EligibilityCriteria = instance.EligibilityCriteria;
			if (instance.TemplateKey.HasValue) retVal.TemplateKey = instance.TemplateKey.Value;
			if (instance.UpdatedByKey.HasValue) retVal.UpdatedByKey = instance.UpdatedByKey.Value;
			if (instance.UpdatedTime.HasValue) retVal.UpdatedTime = instance.UpdatedTime.Value;
			if (instance.CreatedByKey.HasValue) retVal.CreatedByKey = instance.CreatedByKey.Value;
			if (instance.ObsoletedByKey.HasValue) retVal.ObsoletedByKey = instance.ObsoletedByKey.Value;
			retVal.CreationTime = instance.CreationTime;
			if (instance.ObsoletionTime.HasValue) retVal.ObsoletionTime = instance.ObsoletionTime.Value;
			return retVal;
		}
		///<summary>
		/// Maps <see cref="TormeRo.Persistence.Data.Model.Acts.DbCarePathwayDefinition"/> to the <see cref="TormeRo.Core.Model.Acts.CarePathwayDefinition"/> model class
		///</summary>
		public CarePathwayDefinition MapToSource(DbCarePathwayDefinition instance)
		{
			if (instance == null) return null;
			var retVal = new CarePathwayDefinition();
			// Key and CreatedByKey are assigned directly in this direction, while the other
			// optional values still go through a HasValue test.
			retVal.Key = instance.Key;
			retVal.Mnemonic = instance.Mnemonic;
			retVal.Name = instance.Name;
			retVal.Description = instance.Description;
			retVal.EnrollmentMode = instance.EnrollmentMode;
			retVal.EligibilityCriteria = instance.EligibilityCriteria;
			if (instance.TemplateKey.HasValue) retVal.TemplateKey = instance.TemplateKey.Value;
			if (instance.UpdatedByKey.HasValue) retVal.UpdatedByKey = instance.UpdatedByKey.Value;
			if (instance.UpdatedTime.HasValue) retVal.UpdatedTime = instance.UpdatedTime.Value;
			retVal.CreatedByKey = instance.CreatedByKey;
			if (instance.ObsoletedByKey.HasValue) retVal.ObsoletedByKey = instance.ObsoletedByKey.Value;
			retVal.CreationTime = instance.CreationTime;
			// ObsoletionTime is set only when the row has one, so a non-obsoleted row leaves the
			// model's ObsoletionTime at its default.
			if (instance.ObsoletionTime.HasValue) retVal.ObsoletionTime = instance.ObsoletionTime.Value;
			return retVal;
		}

	}
}
