/*
 * Converts concept sets in both directions between the core data-type model and the persistence Db
 * model. It copies the name, the mnemonic, the Oid, the Url, the key and the audit fields. The
 * object-typed methods reject null and cast the argument to the expected type, then call the typed
 * overloads. The typed overloads return null for null input and otherwise build a new object each
 * time. On the way to the Db model, nullable values are copied only when present; on the way back,
 * Key and CreatedByKey are assigned directly while the remaining nullable values are checked
 * first.
 */
using TormeRo.Core.Model.Map;
using TormeRo.Core.Model.Map.Builder;
using System;

namespace TormeRo.Persistence.Data.ModelMap
{
	// Model mapper for ConceptSetToDbConceptSetModelMapper
	
	public sealed class ConceptSetToDbConceptSetModelMapper : TormeRo.Core.Model.Map.Builder.IModelMapper<TormeRo.Core.Model.DataTypes.ConceptSet, TormeRo.Persistence.Data.Model.Concepts.DbConceptSet>
	{
		private TormeRo.Core.Model.Map.ModelMapper m_mapper;
		
		public ConceptSetToDbConceptSetModelMapper(TormeRo.Core.Model.Map.ModelMapper mapper)
		{
			this.m_mapper = mapper;
		}
		
		/// <summary>
		/// Gets the source type
		/// </summary>
		public Type SourceType { get { return typeof(TormeRo.Core.Model.DataTypes.ConceptSet); } }
		/// <summary>
		/// Gets the target type
		/// </summary>
		public Type TargetType { get { return typeof(TormeRo.Persistence.Data.Model.Concepts.DbConceptSet); } }
		
		/// <summary>
		/// Maps instance to source (MapTo Reverse T)
		/// </summary>
		public object MapToSource(object o)
		{
			// A null argument throws ArgumentNullException here, while the typed overload would
			// return null.
			if(o == null) throw new ArgumentNullException(nameof(o));
			
			TormeRo.Persistence.Data.Model.Concepts.DbConceptSet instance;
			
			// A cast failure for any other runtime type is rethrown as ArgumentException, keeping
			// the original exception as its inner exception.
			try { instance= (TormeRo.Persistence.Data.Model.Concepts.DbConceptSet)o; }
			catch(Exception e ) { throw new ArgumentException($"Expected instance of {typeof(TormeRo.Persistence.Data.Model.Concepts.DbConceptSet)}", nameof(instance), e); }
			
			// The typed local selects the DbConceptSet overload, so this does not call back into
			// the object form.
			return this.MapToSource(instance);
		}
		
		/// <summary>
		/// Maps instance to target (MapTo T)
		/// </summary>
		public object MapToTarget(object o)
		{
			if(o == null) throw new ArgumentNullException(nameof(o));
			
			TormeRo.Core.Model.DataTypes.ConceptSet instance;
			
			try { instance= (TormeRo.Core.Model.DataTypes.ConceptSet)o; }
			catch(Exception e ) { throw new ArgumentException($"Expected instance of {typeof(TormeRo.Core.Model.DataTypes.ConceptSet)}", nameof(instance), e); }
			
			return this.MapToTarget(instance);
		}
		
		/// <summary>
		/// Map ConceptSet to DbConceptSet
		/// </summary>
		public TormeRo.Persistence.Data.Model.Concepts.DbConceptSet MapToTarget(TormeRo.Core.Model.DataTypes.ConceptSet instance)
		{
			// Null input maps to null output.
			if(instance == null) return null;
			
			var retVal = new TormeRo.Persistence.Data.Model.Concepts.DbConceptSet();
			retVal.Name = instance.Name;
			retVal.Mnemonic = instance.Mnemonic;
			// Oid and Url are reference-style identifiers that are copied as is with no check, so
			// a null value on the source stays null on the result.
			retVal.Oid = instance.Oid;
			retVal.Url = instance.Url;
			// A null nullable value on the ConceptSet skips its assignment, leaving the new
			// DbConceptSet's own default for that property.
			if(instance.Key != null) retVal.Key = instance.Key.Value;
			if(instance.UpdatedByKey != null) retVal.UpdatedByKey = instance.UpdatedByKey.Value;
			if(instance.UpdatedTime != null) retVal.UpdatedTime = instance.UpdatedTime.Value;
			if(instance.CreatedByKey != null) retVal.CreatedByKey = instance.CreatedByKey.Value;
			if(instance.ObsoletedByKey != null) retVal.ObsoletedByKey = instance.ObsoletedByKey.Value;
			// CreationTime is copied unconditionally.
			retVal.CreationTime = instance.CreationTime;
			if(instance.ObsoletionTime != null) retVal.ObsoletionTime = instance.ObsoletionTime.Value;
			return retVal;
		}
		
		/// <summary>
		/// Map DbConceptSet to ConceptSet
		/// </summary>
		public TormeRo.Core.Model.DataTypes.ConceptSet MapToSource(TormeRo.Persistence.Data.Model.Concepts.DbConceptSet instance)
		{
			if(instance == null) return null;
			
			var retVal = new TormeRo.Core.Model.DataTypes.ConceptSet();
			retVal.Name = instance.Name;
			retVal.Mnemonic = instance.Mnemonic;
			retVal.Oid = instance.Oid;
			retVal.Url = instance.Url;
			// Key and CreatedByKey are assigned directly in this direction. The update and
			// obsoletion values are assigned only when the Db side has them.
			retVal.Key = instance.Key;
			if(instance.UpdatedByKey != null) retVal.UpdatedByKey = instance.UpdatedByKey.Value;
			if(instance.UpdatedTime != null) retVal.UpdatedTime = instance.UpdatedTime.Value;
			retVal.CreatedByKey = instance.CreatedByKey;
			if(instance.ObsoletedByKey != null) retVal.ObsoletedByKey = instance.ObsoletedByKey.Value;
			retVal.CreationTime = instance.CreationTime;
			if(instance.ObsoletionTime != null) retVal.ObsoletionTime = instance.ObsoletionTime.Value;
			return retVal;
		}
	}
}
