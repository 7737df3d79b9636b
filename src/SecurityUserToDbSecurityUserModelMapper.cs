/*
 * Converts security users between the core model and the database record, copying each account
 * field by hand. These include credentials, contact details, lockout and two-factor settings, and
 * audit stamps. The object-typed entry points reject null, cast to the expected class and delegate
 * to the strongly typed overloads. Optional values move across only when they hold a value, so
 * unset fields on the input leave the output's starting values in place. The two directions do not
 * guard the same fields, so a value that is nullable on one side may be copied straight across on
 * the other.
 */
using System;
using TormeRo.Core.Model.Map.Builder;
using TormeRo.Core.Model.Map;
using TormeRo.Persistence.Data.Model.Security;
using TormeRo.Core.Model.Security;
namespace TormeRo.Persistence.Data.ModelMap
{
    /// <summary>
    /// Represents a model mapper which maps between <see cref="TormeRo.Core.Model.Security.SecurityUser" /> and <see cref="DbSecurityUser" />
    /// </summary>
    public sealed class SecurityUserToDbSecurityUserModelMapper : IModelMapper, IModelMapper<TormeRo.Core.Model.Security.SecurityUser, DbSecurityUser>
    {
	private ModelMapper m_mapper;

	public SecurityUserToDbSecurityUserModelMapper(ModelMapper mapper)
	{
	    this.m_mapper = mapper;
	}

	/// <summary>
	/// Gets the source type of the mapper
	/// </summary>
	public Type SourceType
	{
	    get
	    {
		return typeof(TormeRo.Core.Model.Security.SecurityUser);
	    }
	}

	/// <summary>
	/// Gets the destination type of the mapper
	/// </summary>
	public Type TargetType
	{
	    get
	    {
		return typeof(DbSecurityUser);
	    }
	}

	/// <summary>
	/// Maps a <see cref="DbSecurityUser" /> to an instance of <see cref="TormeRo.Core.Model.Security.SecurityUser" /> instance
	/// </summary>
	public object MapToSource(object o)
	{
	    // A null input throws here, so the typed overload's null branch is never reached through
	    // this entry point.
	    if(o == null)
		throw new ArgumentNullException(nameof(o));
	    DbSecurityUser instance = null;
	    // A wrong runtime type fails this cast, and the catch rethrows it as an ArgumentException
	    // carrying the cast error as its inner exception.
	    try { instance =(DbSecurityUser)o; }
	    catch(Exception e) { throw new ArgumentException(String.Format("Expected instance of {0}", typeof(DbSecurityUser)), nameof(instance), e);}
	    return this.MapToSource(instance);
	}

	/// <summary>
	/// Maps a <see cref="TormeRo.Core.Model.Security.SecurityUser" /> to a <see cref="DbSecurityUser" />
	/// </summary>
	public object MapToTarget(object o)
	{
	    if(o == null)
		throw new ArgumentNullException(nameof(o));
	    TormeRo.Core.Model.Security.SecurityUser instance = null;
	    // Same cast-and-wrap as in MapToSource, with the core user type as the expected type.
	    try { instance =(TormeRo.Core.Model.Security.SecurityUser)o; }
	    catch(Exception e) { throw new ArgumentException(String.Format("Expected instance of {0}", typeof(TormeRo.Core.Model.Security.SecurityUser)), nameof(instance), e);}
	    return this.MapToTarget(instance);
	}

	/// <summary>
	/// Maps a <see cref="TormeRo.Core.Model.Security.SecurityUser" /> to a <see cref="DbSecurityUser" />
	/// </summary>
	public DbSecurityUser MapToTarget(TormeRo.Core.Model.Security.SecurityUser instance)
	{
	    // A direct call with null yields null rather than an exception.
	    if(instance == null)
		return null;
	    var retVal =new DbSecurityUser();
	    // Password and SecurityHash are copied exactly as given; this method does no hashing or
	    // checking of them.
	    retVal.Email = instance.Email;
	    retVal.InvalidLoginAttempts = instance.InvalidLoginAttempts;
	    // Lockout is copied only when set, so a user without a lockout value leaves the record's
	    // own starting value.
	    if(instance.Lockout.HasValue)
		retVal.Lockout = instance.Lockout.Value;
	    retVal.Password = instance.Password;
	    retVal.SecurityHash = instance.SecurityHash;
	    retVal.TwoFactorEnabled = instance.TwoFactorEnabled;
	    retVal.UserName = instance.UserName;
	    if(instance.LastLoginTime.HasValue)
		retVal.LastLoginTime = instance.LastLoginTime.Value;
	    retVal.PhoneNumber = instance.PhoneNumber;
	    retVal.UserClass = instance.UserClass;
	    retVal.EmailConfirmed = instance.EmailConfirmed;
	    retVal.PhoneNumberConfirmed = instance.PhoneNumberConfirmed;
	    // The key is guarded like the other optional values, so a user whose Key is unset produces
	    // a record whose key is never assigned.
	    if(instance.Key.HasValue)
		retVal.Key = instance.Key.Value;
	    if(instance.TwoFactorMechnaismKey.HasValue)
		retVal.TwoFactorMechnaismKey = instance.TwoFactorMechnaismKey.Value;
	    if(instance.PasswordExpiration.HasValue)
		retVal.PasswordExpiration = instance.PasswordExpiration.Value;
	    if(instance.UpdatedByKey.HasValue)
		retVal.UpdatedByKey = instance.UpdatedByKey.Value;
	    if(instance.UpdatedTime.HasValue)
		retVal.UpdatedTime = instance.UpdatedTime.Value;
	    if(instance.CreatedByKey.HasValue)
		retVal.CreatedByKey = instance.CreatedByKey.Value;
	    if(instance.ObsoletedByKey.HasValue)
		retVal.ObsoletedByKey = instance.ObsoletedByKey.Value;
	    // CreationTime is always copied, while the obsoletion stamps below move across only when
	    // present.
	    retVal.CreationTime = instance.CreationTime;
	    if(instance.ObsoletionTime.HasValue)
		retVal.ObsoletionTime = instance.ObsoletionTime.Value;
	    return retVal;
	}

	/// <summary>
	/// Maps a <see cref="DbSecurityUser" /> to a <see cref="TormeRo.Core.Model.Security.SecurityUser" />
	/// </summary>
	public TormeRo.Core.Model.Security.SecurityUser MapToSource(DbSecurityUser instance)
	{
	    if(instance == null)
		return null;
	    var retVal =new TormeRo.Core.Model.Security.SecurityUser();
	    if(instance.UpdatedTime.HasValue)
		retVal.UpdatedTime = instance.UpdatedTime.Value;
	    retVal.Key = instance.Key;
	    retVal.Email = instance.Email;
	    // Unlike the forward direction, InvalidLoginAttempts is nullable on the record and guarded
	    // here. For example, a stored null leaves the new user's starting count untouched instead
	    // of failing on Value.
	    if(instance.InvalidLoginAttempts.HasValue)
		retVal.InvalidLoginAttempts = instance.InvalidLoginAttempts.Value;
	    if(instance.Lockout.HasValue)
		retVal.Lockout = instance.Lockout.Value;
	    retVal.Password = instance.Password;
	    retVal.SecurityHash = instance.SecurityHash;
	    retVal.TwoFactorEnabled = instance.TwoFactorEnabled;
	    retVal.UserName = instance.UserName;
	    if(instance.LastLoginTime.HasValue)
		retVal.LastLoginTime = instance.LastLoginTime.Value;
	    retVal.PhoneNumber = instance.PhoneNumber;
	    retVal.UserClass = instance.UserClass;
	    retVal.EmailConfirmed = instance.EmailConfirmed;
	    retVal.PhoneNumberConfirmed = instance.PhoneNumberConfirmed;
	    if(instance.TwoFactorMechnaismKey.HasValue)
		retVal.TwoFactorMechnaismKey = instance.TwoFactorMechnaismKey.Value;
	    if(instance.PasswordExpiration.HasValue)
		retVal.PasswordExpiration = instance.PasswordExpiration.Value;
	    if(instance.UpdatedByKey.HasValue)
		retVal.UpdatedByKey = instance.UpdatedByKey.Value;
	    // CreatedByKey is assigned here without a check, while the forward direction copies it
	    // only when it is set.
	    retVal.CreatedByKey = instance.CreatedByKey;
	    if(instance.ObsoletedByKey.HasValue)
		retVal.ObsoletedByKey = instance.ObsoletedByKey.Value;
	    retVal.CreationTime = instance.CreationTime;
	    if(instance.ObsoletionTime.HasValue)
		retVal.ObsoletionTime = instance.ObsoletionTime.Value;
	    return retVal;
	}

    }
}
