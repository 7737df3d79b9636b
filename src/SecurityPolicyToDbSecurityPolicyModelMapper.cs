/*
 * Converts security policies in both directions between the core security model and the
 * persistence Db model. It copies the handler, the name, the IsPublic and CanOverride flags, the
 * Oid, the key, the class concept key and the creation and obsoletion audit values. The
 * object-typed methods reject null and cast the argument, then call the typed overloads. The typed
 * overloads return null for null input and otherwise a fresh object. ClassConceptKey,
 * ObsoletedByKey and ObsoletionTime are presence-checked in both directions, whereas Key and
 * CreatedByKey are presence-checked only when mapping to the Db model.
 */
using TormeRo.Core.Model.Map.Builder;
using System;

namespace TormeRo.Persistence.Data.ModelMap
{
	// Model mapper for SecurityPolicyToDbSecurityPolicyModelMapper
	
	public sealed class SecurityPolicyToDbSecurityPolicyModelMapper : TormeRo.Core.Model.Map.Builder.IModelMapper<TormeRo.Core.Model.Security.SecurityPolicy, TormeRo.Persistence.Data.Model.Security.DbSecurityPolicy>
	{
		private TormeRo.Core.Model.Map.ModelMapper m_mapper;
		
		public SecurityPolicyToDbSecurityPolicyModelMapper(TormeRo.Core.Model.Map.ModelMapper mapper)
		{
			this.m_mapper = mapper;
		}
		
		/// <summary>
		/// Gets the source type
		/// </summary>
		public Type SourceType { get { return typeof(TormeRo.Core.Model.Security.SecurityPolicy); } }
		/// <summary>
		/// Gets the target type
		/// </summary>
		public Type TargetType { get { return typeof(TormeRo.Persistence.Data.Model.Security.DbSecurityPolicy); } }
		
		/// <summary>
		/// Maps instance to source (MapTo Reverse T)
		/// </summary>
		public object MapToSource(object o)
		{
			// A null argument throws ArgumentNullException here, while the typed overload returns
			// null for it.
			if(o == null) throw new ArgumentNullException(nameof(o));
			
			TormeRo.Persistence.Data.Model.Security.DbSecurityPolicy instance;
			
			// Any other runtime type makes the cast throw, and that exception is rethrown as
			// ArgumentException with the cast failure attached as the inner exception.
			try { instance= (TormeRo.Persistence.Data.Model.Security.DbSecurityPolicy)o; }
			catch(Exception e ) { throw new ArgumentException($"Expected instance of {typeof(TormeRo.Persistence.Data.Model.Security.DbSecurityPolicy)}", nameof(instance), e); }
			
			// The DbSecurityPolicy-typed local makes this call bind to the typed overload rather
			// than to this object method.
			return this.MapToSource(instance);
		}
		
		/// <summary>
		/// Maps instance to target (MapTo T)
		/// </summary>
		public object MapToTarget(object o)
		{
			if(o == null) throw new ArgumentNullException(nameof(o));
			
			TormeRo.Core.Model.Security.SecurityPolicy instance;
			
			try { instance= (TormeRo.Core.Model.Security.SecurityPolicy)o; }
			catch(Exception e ) { throw new ArgumentException($"Expected instance of {typeof(TormeRo.Core.Model.Security.SecurityPolicy)}", nameof(instance), e); }
			
			return this.MapToTarget(instance);
		}
		
		/// <summary>
		/// Map SecurityPolicy to DbSecurityPolicy
		/// </summary>
		public TormeRo.Persistence.Data.Model.Security.DbSecurityPolicy MapToTarget(TormeRo.Core.Model.Security.SecurityPolicy instance)
		{
			// Null input maps to null.
			if(instance == null) return null;
			
			var retVal = new TormeRo.Persistence.Data.Model.Security.DbSecurityPolicy();
			// Handler, Name, IsPublic, CanOverride and Oid are copied as is, with no checks, in
			// both directions.
			retVal.Handler = instance.Handler;
			retVal.Name = instance.Name;
			retVal.IsPublic = instance.IsPublic;
			retVal.CanOverride = instance.CanOverride;
			retVal.Oid = instance.Oid;
			// Key, ClassConceptKey and the obsoletion values are set only when the core policy has
			// them; a null one leaves the new DbSecurityPolicy's default.
			if(instance.Key != null) retVal.Key = instance.Key.Value;
			if(instance.ClassConceptKey != null) retVal.ClassConceptKey = instance.ClassConceptKey.Value;
			if(instance.CreatedByKey != null) retVal.CreatedByKey = instance.CreatedByKey.Value;
			if(instance.ObsoletedByKey != null) retVal.ObsoletedByKey = instance.ObsoletedByKey.Value;
			retVal.CreationTime = instance.CreationTime;
			if(instance.ObsoletionTime != null) retVal.ObsoletionTime = instance.ObsoletionTime.Value;
			return retVal;
		}
		
		/// <summary>
		/// Map DbSecurityPolicy to SecurityPolicy
		/// </summary>
		public TormeRo.Core.Model.Security.SecurityPolicy MapToSource(TormeRo.Persistence.Data.Model.Security.DbSecurityPolicy instance)
		{
			if(instance == null) return null;
			
			var retVal = new TormeRo.Core.Model.Security.SecurityPolicy();
			retVal.Handler = instance.Handler;
			retVal.Name = instance.Name;
			retVal.IsPublic = instance.IsPublic;
			retVal.CanOverride = instance.CanOverride;
			retVal.Oid = instance.Oid;
			// Key and CreatedByKey are assigned directly from the Db object. The next line still
			// checks ClassConceptKey for presence before copying it.
			retVal.Key = instance.Key;
			if(instance.ClassConceptKey != null) retVal.ClassConceptKey = instance.ClassConceptKey.Value;
			retVal.CreatedByKey = instance.CreatedByKey;
			if(instance.ObsoletedByKey != null) retVal.ObsoletedByKey = instance.ObsoletedByKey.Value;
			retVal.CreationTime = instance.CreationTime;
			if(instance.ObsoletionTime != null) retVal.ObsoletionTime = instance.ObsoletionTime.Value;
			return retVal;
		}
	}
}
