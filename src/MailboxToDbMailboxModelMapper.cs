using System;
using TormeRo.Core.Model.Map.Builder;
using TormeRo.Core.Model.Map;
using TormeRo.Persistence.Data.Model.Mail;
using TormeRo.Core.Mail;
namespace TormeRo.Persistence.Data.ModelMap
{
    /// <summary>
    /// Represents a model mapper which maps between <see cref="TormeRo.Core.Mail.Mailbox" /> and <see cref="DbMailbox" />
    /// </summary>
    public sealed class MailboxToDbMailboxModelMapper : IModelMapper, IModelMapper<TormeRo.Core.Mail.Mailbox, DbMailbox>
    {
	/// <summary>
	/// Fields are copied one by one in both directions, so a property added to Mailbox or DbMailbox
	/// needs a matching line in both MapToTarget and MapToSource.
	/// </summary>
	private ModelMapper m_mapper;

	public MailboxToDbMailboxModelMapper(ModelMapper mapper)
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
		return typeof(TormeRo.Core.Mail.Mailbox);
	    }
	}

	/// <summary>
	/// Gets the destination type of the mapper
	/// </summary>
	public Type TargetType
	{
	    get
	    {
		return typeof(DbMailbox);
	    }
	}

	/// <summary>
	/// Maps a <see cref="DbMailbox" /> to an instance of <see cref="TormeRo.Core.Mail.Mailbox" /> instance
	/// </summary>
	public object MapToSource(object o)
	{
	    // Null is rejected here, but the typed overload returns null for it. A wrong runtime type
	    // surfaces as ArgumentException wrapping the cast failure.
	    if(o == null)
		throw new ArgumentNullException(nameof(o));
	    DbMailbox instance = null;
	    try { instance =(DbMailbox)o; }
	    catch(Exception e) { throw new ArgumentException(String.Format("Expected instance of {0}", typeof(DbMailbox)), nameof(instance), e);}
	    return this.MapToSource(instance);
	}

	/// <summary>
	/// Maps a <see cref="TormeRo.Core.Mail.Mailbox" /> to a <see cref="DbMailbox" />
	/// </summary>
	public object MapToTarget(object o)
	{
	    if(o == null)
		throw new ArgumentNullException(nameof(o));
	    TormeRo.Core.Mail.Mailbox instance = null;
	    try { instance =(TormeRo.Core.Mail.Mailbox)o; }
	    catch(Exception e) { throw new ArgumentException(String.Format("Expected instance of {0}", typeof(TormeRo.Core.Mail.Mailbox)), nameof(instance), e);}
	    return this.MapToTarget(instance);
	}

	/// <summary>
	/// Maps a <see cref="TormeRo.Core.Mail.Mailbox" /> to a <see cref="DbMailbox" />
	/// </summary>
	public DbMailbox MapToTarget(TormeRo.Core.Mail.Mailbox instance)
	{
	    // An empty Key, CreatedByKey, ObsoletedByKey or ObsoletionTime is not written, so that
	    // column keeps the value the new DbMailbox starts with. OwnerKey and Name are copied as
	    // they are.
	    if(instance == null)
		return null;
	    var retVal =new DbMailbox();
	    if(instance.Key.HasValue)
		retVal.Key = instance.Key.Value;
	    retVal.OwnerKey = instance.OwnerKey;
	    retVal.Name = instance.Name;
	    if(instance.CreatedByKey.HasValue)
		retVal.CreatedByKey = instance.CreatedByKey.Value;
	    if(instance.ObsoletedByKey.HasValue)
		retVal.ObsoletedByKey = instance.ObsoletedByKey.Value;
	    retVal.CreationTime = instance.CreationTime;
	    if(instance.ObsoletionTime.HasValue)
		retVal.ObsoletionTime = instance.ObsoletionTime.Value;
	    return retVal;
	}

	/// <summary>
	/// Maps a <see cref="DbMailbox" /> to a <see cref="TormeRo.Core.Mail.Mailbox" />
	/// </summary>
	public TormeRo.Core.Mail.Mailbox MapToSource(DbMailbox instance)
	{
	    if(instance == null)
		return null;
	    var retVal =new TormeRo.Core.Mail.Mailbox();
	    retVal.CreationTime = instance.CreationTime;
	    // Key and CreatedByKey are taken from the row without a check. The two obsoletion fields
	    // are set only when the row has them.
	    retVal.Key = instance.Key;
	    retVal.OwnerKey = instance.OwnerKey;
	    retVal.Name = instance.Name;
	    retVal.CreatedByKey = instance.CreatedByKey;
	    if(instance.ObsoletedByKey.HasValue)
		retVal.ObsoletedByKey = instance.ObsoletedByKey.Value;
	    if(instance.ObsoletionTime.HasValue)
		retVal.ObsoletionTime = instance.ObsoletionTime.Value;
	    return retVal;
	}

    }
}
