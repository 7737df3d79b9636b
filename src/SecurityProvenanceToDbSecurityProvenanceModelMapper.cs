/*
 * Converts security provenance records in both directions between the core SecurityProvenance
 * model and the DbSecurityProvenance persistence row. A provenance carries the keys of the
 * application, user, device and session involved, plus an external object reference given by key
 * and type. The object-typed methods validate the runtime type and forward to the typed methods,
 * which build a new object per call. The core CreationTime is stored as the row's Established.
 * Unlike the other mappers, no update, creator or obsoletion fields are copied.
 */
using System;
using TormeRo.Core.Model.Security;
using TormeRo.Core.Model.Map;
using TormeRo.Core.Model.Map.Builder;
using TormeRo.Persistence.Data.Model.Security;

namespace TormeRo.Persistence.Data.ModelMap
{
	#region using statements
	#pragma warning disable
	#pragma warning restore
	#endregion
	public sealed class SecurityProvenanceToDbSecurityProvenanceModelMapper : TormeRo.Core.Model.Map.Builder.IModelMapper, TormeRo.Core.Model.Map.Builder.IModelMapper<TormeRo.Core.Model.Security.SecurityProvenance, TormeRo.Persistence.Data.Model.Security.DbSecurityProvenance>
	{
	 
		private TormeRo.Core.Model.Map.ModelMapper m_mapper;
		public SecurityProvenanceToDbSecurityProvenanceModelMapper(TormeRo.Core.Model.Map.ModelMapper mapper)
		{
			m_mapper = mapper;
		}
	 
		public System.Type SourceType => typeof(TormeRo.Core.Model.Security.SecurityProvenance);
	 
		public System.Type TargetType => typeof(TormeRo.Persistence.Data.Model.Security.DbSecurityProvenance);

		/// <summary>
		/// Null throws ArgumentNullException, and a non-DbSecurityProvenance argument throws
		/// ArgumentException. The typed overload instead returns null for null.
		/// </summary>
		public object MapToSource(object o)
		{
			if(o == null) throw new System.ArgumentNullException(nameof(o));
			if(!(o is TormeRo.Persistence.Data.Model.Security.DbSecurityProvenance)) throw new System.ArgumentException($"Expected instance of {typeof(TormeRo.Persistence.Data.Model.Security.DbSecurityProvenance)}", "instance");
			return this.MapToSource((TormeRo.Persistence.Data.Model.Security.DbSecurityProvenance)o);
		}
	 
		public object MapToTarget(object o)
		{
			if(o == null) throw new ArgumentNullException(nameof(o));
			if(!(o is TormeRo.Core.Model.Security.SecurityProvenance)) throw new System.ArgumentException($"Expected instance of {typeof(TormeRo.Core.Model.Security.SecurityProvenance)}", "instance");
			return this.MapToTarget((TormeRo.Core.Model.Security.SecurityProvenance)o);
		}
	 
		/// <summary>
		/// Returns null for null input. Each key is copied only when it has a value, so an absent
		/// UserKey, DeviceKey or SessionKey leaves the row's field as the DbSecurityProvenance
		/// constructor set it.
		/// </summary>
		public TormeRo.Persistence.Data.Model.Security.DbSecurityProvenance MapToTarget(TormeRo.Core.Model.Security.SecurityProvenance instance)
		{
			if(instance == null) return null;
			var retVal = new TormeRo.Persistence.Data.Model.Security.DbSecurityProvenance();
			if(instance.Key != null)
			{
			    retVal.Key = instance.Key.Value;
			}
			if(instance.ApplicationKey != null)
			{
			    retVal.ApplicationKey = instance.ApplicationKey.Value;
			}
			if(instance.UserKey != null)
			{
			    retVal.UserKey = instance.UserKey.Value;
			}
			if(instance.DeviceKey != null)
			{
			    retVal.DeviceKey = instance.DeviceKey.Value;
			}
			// The core CreationTime is written to Established without a guard on every non-null
			// call.
			retVal.Established = instance.CreationTime;
			if(instance.SessionKey != null)
			{
			    retVal.SessionKey = instance.SessionKey.Value;
			}
			if(instance.ExternalSecurityObjectRefKey != null)
			{
			    retVal.ExternalSecurityObjectRefKey = instance.ExternalSecurityObjectRefKey.Value;
			}
			// The reference type is copied as is in both directions, with no check that it matches
			// ExternalSecurityObjectRefKey.
			retVal.ExternalSecurityObjectRefType = instance.ExternalSecurityObjectRefType;
			return retVal;
		}
	 
		/// <summary>
		/// Established is checked on the row side. When it has no value, CreationTime keeps
		/// whatever the SecurityProvenance constructor set.
		/// </summary>
		public TormeRo.Core.Model.Security.SecurityProvenance MapToSource(TormeRo.Persistence.Data.Model.Security.DbSecurityProvenance instance)
		{
			if(instance == null) return null;
			var retVal = new TormeRo.Core.Model.Security.SecurityProvenance();
			if(instance.Established != null)
			{
			    retVal.CreationTime = instance.Established.Value;
			}
			// Key and ApplicationKey are assigned directly. The remaining keys go through value
			// checks.
			retVal.Key = instance.Key;
			retVal.ApplicationKey = instance.ApplicationKey;
			if(instance.UserKey != null)
			{
			    retVal.UserKey = instance.UserKey.Value;
			}
			if(instance.DeviceKey != null)
			{
			    retVal.DeviceKey = instance.DeviceKey.Value;
			}
			if(instance.SessionKey != null)
			{
			    retVal.SessionKey = instance.SessionKey.Value;
			}
			if(instance.ExternalSecurityObjectRefKey != null)
			{
			    retVal.ExternalSecurityObjectRefKey = instance.ExternalSecurityObjectRefKey.Value;
			}
			retVal.ExternalSecurityObjectRefType = instance.ExternalSecurityObjectRefType;
			return retVal;
		}
	 
	}
}
