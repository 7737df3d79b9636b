/*
 * Converts security challenges between the core model and the database record, in both directions,
 * one property at a time. The object overloads reject null, cast the input to the expected type
 * and pass it to the typed overloads, which do the copying. Nullable values are copied only when
 * they hold a value. A missing key, timestamp or user reference therefore leaves the newly built
 * object with whatever value it starts with. The typed overloads return null for a null input,
 * while the object overloads throw instead.
 */
using System;
using TormeRo.Core.Model.Map.Builder;
using TormeRo.Core.Model.Map;
using TormeRo.Persistence.Data.Model.Security;
using TormeRo.Core.Model.Security;
namespace TormeRo.Persistence.Data.ModelMap
{
    /// <summary>
    /// Represents a model mapper which maps between <see cref="TormeRo.Core.Model.Security.SecurityChallenge" /> and <see cref="DbSecurityChallenge" />
    /// </summary>
    public sealed class SecurityChallengeToDbSecurityChallengeModelMapper : IModelMapper, IModelMapper<TormeRo.Core.Model.Security.SecurityChallenge, DbSecurityChallenge>
    {
	private ModelMapper m_mapper;

	public SecurityChallengeToDbSecurityChallengeModelMapper(ModelMapper mapper)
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
		return typeof(TormeRo.Core.Model.Security.SecurityChallenge);
	    }
	}

	/// <summary>
	/// Gets the destination type of the mapper
	/// </summary>
	public Type TargetType
	{
	    get
	    {
		return typeof(DbSecurityChallenge);
	    }
	}

	/// <summary>
	/// Maps a <see cref="DbSecurityChallenge" /> to an instance of <see cref="TormeRo.Core.Model.Security.SecurityChallenge" /> instance
	/// </summary>
	public object MapToSource(object o)
	{
	    // A null input throws here instead of being passed on, unlike the typed overload, which
	    // would return null.
	    if(o == null)
		throw new ArgumentNullException(nameof(o));
	    DbSecurityChallenge instance = null;
	    // An input of the wrong runtime type fails this explicit cast, and the catch rethrows it
	    // as an ArgumentException with the cast error kept as the inner exception.
	    try { instance =(DbSecurityChallenge)o; }
	    catch(Exception e) { throw new ArgumentException(String.Format("Expected instance of {0}", typeof(DbSecurityChallenge)), nameof(instance), e);}
	    return this.MapToSource(instance);
	}

	/// <summary>
	/// Maps a <see cref="TormeRo.Core.Model.Security.SecurityChallenge" /> to a <see cref="DbSecurityChallenge" />
	/// </summary>
	public object MapToTarget(object o)
	{
	    if(o == null)
		throw new ArgumentNullException(nameof(o));
	    TormeRo.Core.Model.Security.SecurityChallenge instance = null;
	    // Same cast-and-wrap as in MapToSource, here with the core challenge type as the expected
	    // type.
	    try { instance =(TormeRo.Core.Model.Security.SecurityChallenge)o; }
	    catch(Exception e) { throw new ArgumentException(String.Format("Expected instance of {0}", typeof(TormeRo.Core.Model.Security.SecurityChallenge)), nameof(instance), e);}
	    return this.MapToTarget(instance);
	}

	/// <summary>
	/// Maps a <see cref="TormeRo.Core.Model.Security.SecurityChallenge" /> to a <see cref="DbSecurityChallenge" />
	/// </summary>
	public DbSecurityChallenge MapToTarget(TormeRo.Core.Model.Security.SecurityChallenge instance)
	{
	    if(instance == null)
		return null;
	    var retVal =new DbSecurityChallenge();
	    // Key is optional on the core model, and an unset key is never copied, so the new record
	    // keeps its initial key value.
	    if(instance.Key.HasValue)
		retVal.Key = instance.Key.Value;
	    retVal.ChallengeText = instance.ChallengeText;
	    if(instance.UpdatedByKey.HasValue)
		retVal.UpdatedByKey = instance.UpdatedByKey.Value;
	    if(instance.UpdatedTime.HasValue)
		retVal.UpdatedTime = instance.UpdatedTime.Value;
	    if(instance.CreatedByKey.HasValue)
		retVal.CreatedByKey = instance.CreatedByKey.Value;
	    if(instance.ObsoletedByKey.HasValue)
		retVal.ObsoletedByKey = instance.ObsoletedByKey.Value;
	    // CreationTime is copied without a check, while the obsoletion fields below stay
	    // unassigned unless they have values.
	    retVal.CreationTime = instance.CreationTime;
	    if(instance.ObsoletionTime.HasValue)
		retVal.ObsoletionTime = instance.ObsoletionTime.Value;
	    return retVal;
	}

	/// <summary>
	/// Maps a <see cref="DbSecurityChallenge" /> to a <see cref="TormeRo.Core.Model.Security.SecurityChallenge" />
	/// </summary>
	public TormeRo.Core.Model.Security.SecurityChallenge MapToSource(DbSecurityChallenge instance)
	{
	    if(instance == null)
		return null;
	    var retVal =new TormeRo.Core.Model.Security.SecurityChallenge();
	    // On the way back, the record's UpdatedTime and UpdatedByKey are nullable and guarded, but
	    // Key and CreatedByKey are assigned directly without a check.
	    if(instance.UpdatedTime.HasValue)
		retVal.UpdatedTime = instance.UpdatedTime.Value;
	    retVal.Key = instance.Key;
	    retVal.ChallengeText = instance.ChallengeText;
	    if(instance.UpdatedByKey.HasValue)
		retVal.UpdatedByKey = instance.UpdatedByKey.Value;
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
