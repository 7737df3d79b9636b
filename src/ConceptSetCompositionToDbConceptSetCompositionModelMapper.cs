/*
 * Converts concept set composition entries in both directions between the core model and the
 * persistence Db model, carrying the source key, the target key, the operation and the entry's own
 * key. The object-typed methods reject null, cast the argument and pass it to the typed overloads.
 * The typed overloads return null for null input and otherwise a new object. The core property
 * SourceEntityKey corresponds to the Db property SourceKey, and the other three properties keep
 * the same names on both sides.
 */
using TormeRo.Core.Model.Map;
using TormeRo.Core.Model.Map.Builder;
using System;

namespace TormeRo.Persistence.Data.ModelMap
{
	// Model mapper for ConceptSetCompositionToDbConceptSetCompositionModelMapper
	
	public sealed class ConceptSetCompositionToDbConceptSetCompositionModelMapper : TormeRo.Core.Model.Map.Builder.IModelMapper<TormeRo.Core.Model.DataTypes.ConceptSetComposition, TormeRo.Persistence.Data.Model.Concepts.DbConceptSetComposition>
	{
		private TormeRo.Core.Model.Map.ModelMapper m_mapper;
		
		public ConceptSetCompositionToDbConceptSetCompositionModelMapper(TormeRo.Core.Model.Map.ModelMapper mapper)
		{
			this.m_mapper = mapper;
		}
		
		/// <summary>
		/// Gets the source type
		/// </summary>
		public Type SourceType { get { return typeof(TormeRo.Core.Model.DataTypes.ConceptSetComposition); } }
		/// <summary>
		/// Gets the target type
		/// </summary>
		public Type TargetType { get { return typeof(TormeRo.Persistence.Data.Model.Concepts.DbConceptSetComposition); } }
		
		/// <summary>
		/// Maps instance to source (MapTo Reverse T)
		/// </summary>
		public object MapToSource(object o)
		{
			// Null is rejected with ArgumentNullException here, whereas the typed overload returns
			// null for a null argument.
			if(o == null) throw new ArgumentNullException(nameof(o));
			
			TormeRo.Persistence.Data.Model.Concepts.DbConceptSetComposition instance;
			
			// An argument of the wrong type fails the cast and is reported as ArgumentException,
			// with the cast failure as its inner exception.
			try { instance= (TormeRo.Persistence.Data.Model.Concepts.DbConceptSetComposition)o; }
			catch(Exception e ) { throw new ArgumentException($"Expected instance of {typeof(TormeRo.Persistence.Data.Model.Concepts.DbConceptSetComposition)}", nameof(instance), e); }
			
			// The statically typed local makes this call resolve to the typed overload, not back
			// to this method.
			return this.MapToSource(instance);
		}
		
		/// <summary>
		/// Maps instance to target (MapTo T)
		/// </summary>
		public object MapToTarget(object o)
		{
			if(o == null) throw new ArgumentNullException(nameof(o));
			
			TormeRo.Core.Model.DataTypes.ConceptSetComposition instance;
			
			try { instance= (TormeRo.Core.Model.DataTypes.ConceptSetComposition)o; }
			catch(Exception e ) { throw new ArgumentException($"Expected instance of {typeof(TormeRo.Core.Model.DataTypes.ConceptSetComposition)}", nameof(instance), e); }
			
			return this.MapToTarget(instance);
		}
		
		/// <summary>
		/// Map ConceptSetComposition to DbConceptSetComposition
		/// </summary>
		public TormeRo.Persistence.Data.Model.Concepts.DbConceptSetComposition MapToTarget(TormeRo.Core.Model.DataTypes.ConceptSetComposition instance)
		{
			if(instance == null) return null;
			
			var retVal = new TormeRo.Persistence.Data.Model.Concepts.DbConceptSetComposition();
			// The source, target and own keys are copied only when the core object has them; an
			// absent one leaves the new Db object's default. The SourceEntityKey-to-SourceKey
			// pairing has to stay in step with the reverse mapping further down.
			if(instance.SourceEntityKey != null) retVal.SourceKey = instance.SourceEntityKey.Value;
			if(instance.TargetKey != null) retVal.TargetKey = instance.TargetKey.Value;
			// Operation is copied as is, with no check.
			retVal.Operation = instance.Operation;
			if(instance.Key != null) retVal.Key = instance.Key.Value;
			return retVal;
		}
		
		/// <summary>
		/// Map DbConceptSetComposition to ConceptSetComposition
		/// </summary>
		public TormeRo.Core.Model.DataTypes.ConceptSetComposition MapToSource(TormeRo.Persistence.Data.Model.Concepts.DbConceptSetComposition instance)
		{
			if(instance == null) return null;
			
			var retVal = new TormeRo.Core.Model.DataTypes.ConceptSetComposition();
			// In this direction all four values are assigned directly, with no presence checks.
			retVal.SourceEntityKey = instance.SourceKey;
			retVal.TargetKey = instance.TargetKey;
			retVal.Operation = instance.Operation;
			retVal.Key = instance.Key;
			return retVal;
		}
	}
}
