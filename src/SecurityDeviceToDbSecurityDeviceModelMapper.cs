/*
 * Converts security device records in both directions between the core SecurityDevice model and
 * the DbSecurityDevice persistence row. The object-typed methods test the runtime type of their
 * argument and hand it to the strongly typed method for that direction, which creates a new object
 * and copies the properties one by one. The core Name is stored as the row's PublicId, and
 * DeviceSecret keeps its name on both sides. Calls share no state besides the stored mapper
 * reference, so each conversion stands on its own.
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
	/// The object overloads, SourceType and TargetType serve the non-generic interface, and the
	/// typed overloads serve the generic interface for this pair of types.
	/// </summary>
	public sealed class SecurityDeviceToDbSecurityDeviceModelMapper : TormeRo.Core.Model.Map.Builder.IModelMapper, TormeRo.Core.Model.Map.Builder.IModelMapper<TormeRo.Core.Model.Security.SecurityDevice, TormeRo.Persistence.Data.Model.Security.DbSecurityDevice>
	{
	 
		private TormeRo.Core.Model.Map.ModelMapper m_mapper;
		public SecurityDeviceToDbSecurityDeviceModelMapper(TormeRo.Core.Model.Map.ModelMapper mapper)
		{
			m_mapper = mapper;
		}
	 
		public System.Type SourceType => typeof(TormeRo.Core.Model.Security.SecurityDevice);
	 
		public System.Type TargetType => typeof(TormeRo.Persistence.Data.Model.Security.DbSecurityDevice);

		/// <summary>
		/// A null argument throws ArgumentNullException here, while the typed overload returns
		/// null. A non-DbSecurityDevice argument throws ArgumentException.
		/// </summary>
		public object MapToSource(object o)
		{
			if(o == null) throw new System.ArgumentNullException(nameof(o));
			if(!(o is TormeRo.Persistence.Data.Model.Security.DbSecurityDevice)) throw new System.ArgumentException($"Expected instance of {typeof(TormeRo.Persistence.Data.Model.Security.DbSecurityDevice)}", "instance");
			return this.MapToSource((TormeRo.Persistence.Data.Model.Security.DbSecurityDevice)o);
		}
	 
		public object MapToTarget(object o)
		{
			if(o == null) throw new ArgumentNullException(nameof(o));
			if(!(o is TormeRo.Core.Model.Security.SecurityDevice)) throw new System.ArgumentException($"Expected instance of {typeof(TormeRo.Core.Model.Security.SecurityDevice)}", "instance");
			return this.MapToTarget((TormeRo.Core.Model.Security.SecurityDevice)o);
		}
	 
		/// <summary>
		/// Returns null for null input. Nullable source properties are copied only when they have a
		/// value. A missing value leaves the target property as the DbSecurityDevice constructor
		/// set it.
		/// </summary>
		public TormeRo.Persistence.Data.Model.Security.DbSecurityDevice MapToTarget(TormeRo.Core.Model.Security.SecurityDevice instance)
		{
			if(instance == null) return null;
			var retVal = new TormeRo.Persistence.Data.Model.Security.DbSecurityDevice();
			// Name and DeviceSecret are copied unguarded, so null stays null on the row.
			retVal.PublicId = instance.Name;
			retVal.DeviceSecret = instance.DeviceSecret;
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
			// Key is copied after the authentication fields here. Each assignment touches a
			// separate property, so the order of these steps does not change the result.
			if(instance.Key != null)
			{
			    retVal.Key = instance.Key.Value;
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
			retVal.CreationTime = instance.CreationTime;
			if(instance.ObsoletionTime != null)
			{
			    retVal.ObsoletionTime = instance.ObsoletionTime.Value;
			}
			return retVal;
		}
	 
		/// <summary>
		/// Maps a row back to the core model. Name, CreationTime, Key and DeviceSecret are assigned
		/// without checks. Optional fields are copied only when present on the row, otherwise they
		/// keep the SecurityDevice constructor's value.
		/// </summary>
		public TormeRo.Core.Model.Security.SecurityDevice MapToSource(TormeRo.Persistence.Data.Model.Security.DbSecurityDevice instance)
		{
			if(instance == null) return null;
			var retVal = new TormeRo.Core.Model.Security.SecurityDevice();
			retVal.Name = instance.PublicId;
			retVal.CreationTime = instance.CreationTime;
			retVal.Key = instance.Key;
			retVal.DeviceSecret = instance.DeviceSecret;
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
			// CreatedByKey is assigned directly in this direction, while MapToTarget guards it
			// with a null check.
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
