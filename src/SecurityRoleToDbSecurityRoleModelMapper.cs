/*
 * Converts security role records in both directions between the core SecurityRole model and the
 * DbSecurityRole persistence row. The object-typed methods validate the argument's runtime type
 * and delegate to the typed methods, which create a new object and copy the fields. Name and
 * Description keep their names on both sides, along with the key and audit fields. Roles carry no
 * secret or authentication fields.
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
	public sealed class SecurityRoleToDbSecurityRoleModelMapper : TormeRo.Core.Model.Map.Builder.IModelMapper, TormeRo.Core.Model.Map.Builder.IModelMapper<TormeRo.Core.Model.Security.SecurityRole, TormeRo.Persistence.Data.Model.Security.DbSecurityRole>
	{
	 
		private TormeRo.Core.Model.Map.ModelMapper m_mapper;
		public SecurityRoleToDbSecurityRoleModelMapper(TormeRo.Core.Model.Map.ModelMapper mapper)
		{
			m_mapper = mapper;
		}
	 
		public System.Type SourceType => typeof(TormeRo.Core.Model.Security.SecurityRole);
	 
		public System.Type TargetType => typeof(TormeRo.Persistence.Data.Model.Security.DbSecurityRole);

		/// <summary>
		/// Null throws here, while the typed overload returns null. Any argument that is not a
		/// DbSecurityRole raises ArgumentException.
		/// </summary>
		public object MapToSource(object o)
		{
			if(o == null) throw new System.ArgumentNullException(nameof(o));
			if(!(o is TormeRo.Persistence.Data.Model.Security.DbSecurityRole)) throw new System.ArgumentException($"Expected instance of {typeof(TormeRo.Persistence.Data.Model.Security.DbSecurityRole)}", "instance");
			return this.MapToSource((TormeRo.Persistence.Data.Model.Security.DbSecurityRole)o);
		}
	 
		public object MapToTarget(object o)
		{
			if(o == null) throw new ArgumentNullException(nameof(o));
			if(!(o is TormeRo.Core.Model.Security.SecurityRole)) throw new System.ArgumentException($"Expected instance of {typeof(TormeRo.Core.Model.Security.SecurityRole)}", "instance");
			return this.MapToTarget((TormeRo.Core.Model.Security.SecurityRole)o);
		}
	 
		/// <summary>
		/// Returns null for null input. Nullable source fields are copied only when set, otherwise
		/// the row keeps the DbSecurityRole constructor's value.
		/// </summary>
		public TormeRo.Persistence.Data.Model.Security.DbSecurityRole MapToTarget(TormeRo.Core.Model.Security.SecurityRole instance)
		{
			if(instance == null) return null;
			var retVal = new TormeRo.Persistence.Data.Model.Security.DbSecurityRole();
			if(instance.Key != null)
			{
			    retVal.Key = instance.Key.Value;
			}
			// Name and Description are copied without null checks, so a missing description stays
			// null.
			retVal.Name = instance.Name;
			retVal.Description = instance.Description;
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
		/// Maps a row back to a SecurityRole. UpdatedTime is copied first here, but each assignment
		/// writes a distinct property, so the order does not affect the result. Key, Name,
		/// Description, CreatedByKey and CreationTime go across unguarded.
		/// </summary>
		public TormeRo.Core.Model.Security.SecurityRole MapToSource(TormeRo.Persistence.Data.Model.Security.DbSecurityRole instance)
		{
			if(instance == null) return null;
			var retVal = new TormeRo.Core.Model.Security.SecurityRole();
			if(instance.UpdatedTime != null)
			{
			    retVal.UpdatedTime = instance.UpdatedTime.Value;
			}
			retVal.Key = instance.Key;
			retVal.Name = instance.Name;
			retVal.Description = instance.Description;
			if(instance.UpdatedByKey != null)
			{
			    retVal.UpdatedByKey = instance.UpdatedByKey.Value;
			}
			retVal.CreatedByKey = instance.CreatedByKey;
			if(instance.ObsoletedByKey != null)
			{
			    retVal.ObsoletedByKey = instance.ObsoletedByKey.Value;
			}
			// CreationTime is assigned unconditionally in both directions.
			retVal.CreationTime = instance.CreationTime;
			if(instance.ObsoletionTime != null)
			{
			    retVal.ObsoletionTime = instance.ObsoletionTime.Value;
			}
			return retVal;
		}
	 
	}
}
