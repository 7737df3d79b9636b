/*
 * Converts concept class objects in both directions between the core data-type model and the
 * persistence Db model, copying the name, the mnemonic, the key and the audit fields one at a
 * time. The object-typed MapToSource and MapToTarget reject null, cast the argument and hand it to
 * the strongly typed overloads. Those overloads return null for null input and otherwise build a
 * new object on every call. Values read through .Value are copied only when present, so an absent
 * value leaves the new object's default in place.
 */
using TormeRo.Core.Model.Map;
using TormeRo.Core.Model.Map.Builder;
using System;

namespace TormeRo.Persistence.Data.ModelMap
{
	// Model mapper for ConceptClassToDbConceptClassModelMapper
	
	public sealed class ConceptClassToDbConceptClassModelMapper : TormeRo.Core.Model.Map.Builder.IModelMapper<TormeRo.Core.Model.DataTypes.ConceptClass, TormeRo.Persistence.Data.Model.Concepts.DbConceptClass>
	{
		private TormeRo.Core.Model.Map.ModelMapper m_mapper;
		
		public ConceptClassToDbConceptClassModelMapper(TormeRo.Core.Model.Map.ModelMapper mapper)
		{
			this.m_mapper = mapper;
		}
		
		/// <summary>
		/// Gets the source type
		/// </summary>
		public Type SourceType { get { return typeof(TormeRo.Core.Model.DataTypes.ConceptClass); } }
		/// <summary>
		/// Gets the target type
		/// </summary>
		public Type TargetType { get { return typeof(TormeRo.Persistence.Data.Model.Concepts.DbConceptClass); } }
		
		/// <summary>
		/// Maps instance to source (MapTo Reverse T)
		/// </summary>
		public object MapToSource(object o)
		{
			// Null is rejected here with ArgumentNullException, while the typed overload returns
			// null for null input, so the object form never hands back null for a null argument.
			if(o == null) throw new ArgumentNullException(nameof(o));
			
			TormeRo.Persistence.Data.Model.Concepts.DbConceptClass instance;
			
			// For any other runtime type the direct cast throws InvalidCastException. That
			// exception is caught and rethrown as ArgumentException, and the cast failure is kept
			// as the inner exception.
			try { instance= (TormeRo.Persistence.Data.Model.Concepts.DbConceptClass)o; }
			catch(Exception e ) { throw new ArgumentException($"Expected instance of {typeof(TormeRo.Persistence.Data.Model.Concepts.DbConceptClass)}", nameof(instance), e); }
			
			// Because instance is statically typed as DbConceptClass, overload resolution picks
			// the typed MapToSource rather than this object overload, so there is no recursion.
			return this.MapToSource(instance);
		}
		
		/// <summary>
		/// Maps instance to target (MapTo T)
		/// </summary>
		public object MapToTarget(object o)
		{
			if(o == null) throw new ArgumentNullException(nameof(o));
			
			TormeRo.Core.Model.DataTypes.ConceptClass instance;
			
			try { instance= (TormeRo.Core.Model.DataTypes.ConceptClass)o; }
			catch(Exception e ) { throw new ArgumentException($"Expected instance of {typeof(TormeRo.Core.Model.DataTypes.ConceptClass)}", nameof(instance), e); }
			
			return this.MapToTarget(instance);
		}
		
		/// <summary>
		/// Map ConceptClass to DbConceptClass
		/// </summary>
		public TormeRo.Persistence.Data.Model.Concepts.DbConceptClass MapToTarget(TormeRo.Core.Model.DataTypes.ConceptClass instance)
		{
			// Null input gives null output instead of an exception.
			if(instance == null) return null;
			
			var retVal = new TormeRo.Persistence.Data.Model.Concepts.DbConceptClass();
			retVal.Name = instance.Name;
			retVal.Mnemonic = instance.Mnemonic;
			// Key and each later value read with .Value are nullable on the core object. When a
			// value is null, its assignment is skipped and the new DbConceptClass keeps whatever
			// its constructor set. For example, a ConceptClass without a Key yields a
			// DbConceptClass whose Key is never assigned here.
			if(instance.Key != null) retVal.Key = instance.Key.Value;
			if(instance.UpdatedByKey != null) retVal.UpdatedByKey = instance.UpdatedByKey.Value;
			if(instance.UpdatedTime != null) retVal.UpdatedTime = instance.UpdatedTime.Value;
			if(instance.CreatedByKey != null) retVal.CreatedByKey = instance.CreatedByKey.Value;
			if(instance.ObsoletedByKey != null) retVal.ObsoletedByKey = instance.ObsoletedByKey.Value;
			// CreationTime is copied with no presence check, in this direction and in the reverse
			// one.
			retVal.CreationTime = instance.CreationTime;
			if(instance.ObsoletionTime != null) retVal.ObsoletionTime = instance.ObsoletionTime.Value;
			return retVal;
		}
		
		/// <summary>
		/// Map DbConceptClass to ConceptClass
		/// </summary>
		public TormeRo.Core.Model.DataTypes.ConceptClass MapToSource(TormeRo.Persistence.Data.Model.Concepts.DbConceptClass instance)
		{
			if(instance == null) return null;
			
			var retVal = new TormeRo.Core.Model.DataTypes.ConceptClass();
			retVal.Name = instance.Name;
			retVal.Mnemonic = instance.Mnemonic;
			// Key and CreatedByKey are assigned directly here. UpdatedByKey, UpdatedTime,
			// ObsoletedByKey and ObsoletionTime are set only when the Db value is present.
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
