/*
 * Converts between a core Concept and the persistence row for one concept version, in both
 * directions. Besides the mnemonic, the status key, the class key and the audit fields, it carries
 * the version identity: the version key, the sequence number, the replaced-version link and the
 * head-version flag. Two properties change names between the models: VersionSequence becomes
 * VersionSequenceId, and PreviousVersionKey becomes ReplacesVersionKey. The object-typed methods
 * reject null and cast the argument before delegating to the typed overloads. The typed overloads
 * return null for null input and otherwise a new object.
 */
using TormeRo.Core.Model.Map;
using TormeRo.Core.Model.Map.Builder;
using System;

namespace TormeRo.Persistence.Data.ModelMap
{
	// Model mapper for ConceptToDbConceptVersionModelMapper
	
	public sealed class ConceptToDbConceptVersionModelMapper : TormeRo.Core.Model.Map.Builder.IModelMapper<TormeRo.Core.Model.DataTypes.Concept, TormeRo.Persistence.Data.Model.Concepts.DbConceptVersion>
	{
		private TormeRo.Core.Model.Map.ModelMapper m_mapper;
		
		public ConceptToDbConceptVersionModelMapper(TormeRo.Core.Model.Map.ModelMapper mapper)
		{
			this.m_mapper = mapper;
		}
		
		/// <summary>
		/// Gets the source type
		/// </summary>
		public Type SourceType { get { return typeof(TormeRo.Core.Model.DataTypes.Concept); } }
		/// <summary>
		/// Gets the target type
		/// </summary>
		public Type TargetType { get { return typeof(TormeRo.Persistence.Data.Model.Concepts.DbConceptVersion); } }
		
		/// <summary>
		/// Maps instance to source (MapTo Reverse T)
		/// </summary>
		public object MapToSource(object o)
		{
			// Null is rejected here with ArgumentNullException, unlike the typed overload, which
			// returns null.
			if(o == null) throw new ArgumentNullException(nameof(o));
			
			TormeRo.Persistence.Data.Model.Concepts.DbConceptVersion instance;
			
			// The wrong runtime type surfaces as ArgumentException, wrapping the
			// InvalidCastException.
			try { instance= (TormeRo.Persistence.Data.Model.Concepts.DbConceptVersion)o; }
			catch(Exception e ) { throw new ArgumentException($"Expected instance of {typeof(TormeRo.Persistence.Data.Model.Concepts.DbConceptVersion)}", nameof(instance), e); }
			
			return this.MapToSource(instance);
		}
		
		/// <summary>
		/// Maps instance to target (MapTo T)
		/// </summary>
		public object MapToTarget(object o)
		{
			if(o == null) throw new ArgumentNullException(nameof(o));
			
			TormeRo.Core.Model.DataTypes.Concept instance;
			
			try { instance= (TormeRo.Core.Model.DataTypes.Concept)o; }
			catch(Exception e ) { throw new ArgumentException($"Expected instance of {typeof(TormeRo.Core.Model.DataTypes.Concept)}", nameof(instance), e); }
			
			// Because instance is typed as Concept, this resolves to the typed MapToTarget and
			// does not recurse.
			return this.MapToTarget(instance);
		}
		
		/// <summary>
		/// Map Concept to DbConceptVersion
		/// </summary>
		public TormeRo.Persistence.Data.Model.Concepts.DbConceptVersion MapToTarget(TormeRo.Core.Model.DataTypes.Concept instance)
		{
			// Null input yields null.
			if(instance == null) return null;
			
			var retVal = new TormeRo.Persistence.Data.Model.Concepts.DbConceptVersion();
			retVal.Mnemonic = instance.Mnemonic;
			// Each nullable core value, including the status, class, version and own keys, is
			// copied only when present; an absent one leaves the new DbConceptVersion's default.
			if(instance.StatusConceptKey != null) retVal.StatusConceptKey = instance.StatusConceptKey.Value;
			if(instance.ClassKey != null) retVal.ClassKey = instance.ClassKey.Value;
			if(instance.VersionKey != null) retVal.VersionKey = instance.VersionKey.Value;
			if(instance.Key != null) retVal.Key = instance.Key.Value;
			// The core VersionSequence goes into VersionSequenceId, and the next line puts
			// PreviousVersionKey into ReplacesVersionKey. The reverse mapping below must use the
			// same pairs.
			if(instance.VersionSequence != null) retVal.VersionSequenceId = instance.VersionSequence.Value;
			if(instance.PreviousVersionKey != null) retVal.ReplacesVersionKey = instance.PreviousVersionKey.Value;
			// IsHeadVersion and CreationTime are copied with no checks.
			retVal.IsHeadVersion = instance.IsHeadVersion;
			if(instance.CreatedByKey != null) retVal.CreatedByKey = instance.CreatedByKey.Value;
			if(instance.ObsoletedByKey != null) retVal.ObsoletedByKey = instance.ObsoletedByKey.Value;
			retVal.CreationTime = instance.CreationTime;
			if(instance.ObsoletionTime != null) retVal.ObsoletionTime = instance.ObsoletionTime.Value;
			return retVal;
		}
		
		/// <summary>
		/// Map DbConceptVersion to Concept
		/// </summary>
		public TormeRo.Core.Model.DataTypes.Concept MapToSource(TormeRo.Persistence.Data.Model.Concepts.DbConceptVersion instance)
		{
			if(instance == null) return null;
			
			var retVal = new TormeRo.Core.Model.DataTypes.Concept();
			retVal.Mnemonic = instance.Mnemonic;
			// StatusConceptKey, ClassKey, VersionKey, Key and CreatedByKey are assigned straight
			// from the Db row.
			retVal.StatusConceptKey = instance.StatusConceptKey;
			retVal.ClassKey = instance.ClassKey;
			retVal.VersionKey = instance.VersionKey;
			retVal.Key = instance.Key;
			// VersionSequenceId and ReplacesVersionKey are copied back only when the row has a
			// value; otherwise the new Concept keeps its defaults.
			if(instance.VersionSequenceId != null) retVal.VersionSequence = instance.VersionSequenceId.Value;
			if(instance.ReplacesVersionKey != null) retVal.PreviousVersionKey = instance.ReplacesVersionKey.Value;
			retVal.IsHeadVersion = instance.IsHeadVersion;
			retVal.CreatedByKey = instance.CreatedByKey;
			if(instance.ObsoletedByKey != null) retVal.ObsoletedByKey = instance.ObsoletedByKey.Value;
			retVal.CreationTime = instance.CreationTime;
			if(instance.ObsoletionTime != null) retVal.ObsoletionTime = instance.ObsoletionTime.Value;
			return retVal;
		}
	}
}
