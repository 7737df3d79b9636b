/*
 * Converts security application records in both directions between the core SecurityApplication
 * model and the DbSecurityApplication persistence row. The object-typed methods check the runtime
 * type of their argument and pass it to the matching strongly typed method. That method builds a
 * fresh object and copies each property across. The core Name is carried as the row's PublicId and
 * ApplicationSecret as Secret, while the other properties keep their names. Each call works only
 * on its argument and the new object, so the methods can be called in any order.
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
	/// <summary>
	/// Implements two interfaces. The non-generic one is served by SourceType, TargetType and the
	/// object overloads, and the generic one by the two typed overloads.
	/// </summary>
	public sealed class SecurityApplicationToDbSecurityApplicationModelMapper : TormeRo.Core.Model.Map.Builder.IModelMapper, TormeRo.Core.Model.Map.Builder.IModelMapper<TormeRo.Core.Model.Security.SecurityApplication, TormeRo.Persistence.Data.Model.Security.DbSecurityApplication>
	{
	 
		private TormeRo.Core.Model.Map.ModelMapper m_mapper;
		public SecurityApplicationToDbSecurityApplicationModelMapper(TormeRo.Core.Model.Map.ModelMapper mapper)
		{
			m_mapper = mapper;
		}
	 
		public System.Type SourceType => typeof(TormeRo.Core.Model.Security.SecurityApplication);
	 
		public System.Type TargetType => typeof(TormeRo.Persistence.Data.Model.Security.DbSecurityApplication);

		/// <summary>
		/// Unlike the typed overload, a null argument here throws instead of returning null. Any
		/// object that is not a DbSecurityApplication raises ArgumentException before anything is
		/// copied.
		/// </summary>
		public object MapToSource(object o)
		{
			if(o == null) throw new System.ArgumentNullException(nameof(o));
			if(!(o is TormeRo.Persistence.Data.Model.Security.DbSecurityApplication)) throw new System.ArgumentException($"Expected instance of {typeof(TormeRo.Persistence.Data.Model.Security.DbSecurityApplication)}", "instance");
			return this.MapToSource((TormeRo.Persistence.Data.Model.Security.DbSecurityApplication)o);
		}
	 
		public object MapToTarget(object o)
		{
			if(o == null) throw new ArgumentNullException(nameof(o));
			if(!(o is TormeRo.Core.Model.Security.SecurityApplication)) throw new System.ArgumentException($"Expected instance of {typeof(TormeRo.Core.Model.Security.SecurityApplication)}", "instance");
			return this.MapToTarget((TormeRo.Core.Model.Security.SecurityApplication)o);
		}
	 
		/// <summary>
		/// Returns null for null input. Each nullable source property is copied only when it holds
		/// a value. Otherwise the target property stays as the DbSecurityApplication constructor
		/// left it, so a source with no Key yields a row carrying that default Key.
		/// </summary>
		public TormeRo.Persistence.Data.Model.Security.DbSecurityApplication MapToTarget(TormeRo.Core.Model.Security.SecurityApplication instance)
		{
			if(instance == null) return null;
			var retVal = new TormeRo.Persistence.Data.Model.Security.DbSecurityApplication();
			if(instance.Key != null)
			{
			    retVal.Key = instance.Key.Value;
			}
			// These two are copied without a null check, so a null Name gives a null PublicId.
			retVal.PublicId = instance.Name;
			retVal.Secret = instance.ApplicationSecret;
			if(instance.Lockout != null)
			{
			    retVal.Lockout = instance.Lockout.Value;
			}
			if(instance.InvalidAuthAttempts != null)
			{
			    retVal.InvalidAuthAttempts = instance.InvalidAuthAttempts.Value;
			}
			if(instance.LastAuthentication != null)
			{
			    retVal.LastAuthentication = instance.LastAuthentication.Value;
			}
			if(instance.UpdatedByKey != null)
			{
			    retVal.UpdatedByKey = instance.UpdatedByKey.Value;
			}
			if(instance.UpdatedTime != null)
			{
			    retVal.UpdatedTime = instance.UpdatedTime.Value;
			}
			if(instance.CreatedByKey != null)
			{
			    retVal.CreatedByKey = instance.CreatedByKey.Value;
			}
			if(instance.ObsoletedByKey != null)
			{
			    retVal.ObsoletedByKey = instance.ObsoletedByKey.Value;
			}
			// CreationTime has no guard, unlike the other audit times, and is copied on every
			// non-null call.
			retVal.CreationTime = instance.CreationTime;
			if(instance.ObsoletionTime != null)
			{
			    retVal.ObsoletionTime = instance.ObsoletionTime.Value;
			}
			return retVal;
		}
	 
		/// <summary>
		/// This is the reverse of MapToTarget. PublicId becomes Name, and Key, CreatedByKey,
		/// CreationTime and Secret are assigned straight across. The authentication, update and
		/// obsoletion fields are copied only when the row holds a value, leaving the
		/// SecurityApplication constructor's value otherwise.
		/// </summary>
		public TormeRo.Core.Model.Security.SecurityApplication MapToSource(TormeRo.Persistence.Data.Model.Security.DbSecurityApplication instance)
		{
			if(instance == null) return null;
			var retVal = new TormeRo.Core.Model.Security.SecurityApplication();
			retVal.Name = instance.PublicId;
			retVal.CreationTime = instance.CreationTime;
			retVal.ApplicationSecret = instance.Secret;
			retVal.Key = instance.Key;
			if(instance.Lockout != null)
			{
			    retVal.Lockout = instance.Lockout.Value;
			}
			if(instance.InvalidAuthAttempts != null)
			{
			    retVal.InvalidAuthAttempts = instance.InvalidAuthAttempts.Value;
			}
			if(instance.LastAuthentication != null)
			{
			    retVal.LastAuthentication = instance.LastAuthentication.Value;
			}
			if(instance.UpdatedByKey != null)
			{
			    retVal.UpdatedByKey = instance.UpdatedByKey.Value;
			}
			if(instance.UpdatedTime != null)
			{
			    retVal.UpdatedTime = instance.UpdatedTime.Value;
			}
			retVal.CreatedByKey = instance.CreatedByKey;
			if(instance.ObsoletedByKey != null)
			{
			    retVal.ObsoletedByKey = instance.ObsoletedByKey.Value;
			}
			if(instance.ObsoletionTime != null)
			{
			    retVal.ObsoletionTime = instance.ObsoletionTime.Value;
			}
			return retVal;
		}
	 
	}
}
