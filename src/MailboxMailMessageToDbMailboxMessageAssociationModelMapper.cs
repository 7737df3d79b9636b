using System;
using TormeRo.Core.Model.Map.Builder;
using TormeRo.Core.Model.Map;
using TormeRo.Persistence.Data.Model.Mail;
using TormeRo.Core.Mail;
namespace TormeRo.Persistence.Data.ModelMap
{
    /// <summary>
    /// Represents a model mapper which maps between <see cref="TormeRo.Core.Mail.MailboxMailMessage" /> and <see cref="DbMailboxMessageAssociation" />
    /// </summary>
    public sealed class MailboxMailMessageToDbMailboxMessageAssociationModelMapper : IModelMapper, IModelMapper<TormeRo.Core.Mail.MailboxMailMessage, DbMailboxMessageAssociation>
    {
	/// <summary>
	/// The model's SourceEntityKey is stored in the row as SourceKey, while TargetEntityKey keeps
	/// its name. Renaming either side means updating both methods below.
	/// </summary>
	private ModelMapper m_mapper;

	public MailboxMailMessageToDbMailboxMessageAssociationModelMapper(ModelMapper mapper)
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
		return typeof(TormeRo.Core.Mail.MailboxMailMessage);
	    }
	}

	/// <summary>
	/// Gets the destination type of the mapper
	/// </summary>
	public Type TargetType
	{
	    get
	    {
		return typeof(DbMailboxMessageAssociation);
	    }
	}

	/// <summary>
	/// Maps a <see cref="DbMailboxMessageAssociation" /> to an instance of <see cref="TormeRo.Core.Mail.MailboxMailMessage" /> instance
	/// </summary>
	public object MapToSource(object o)
	{
	    // The untyped entry points throw on null, while the typed overloads return null. A value
	    // of the wrong type is reported as ArgumentException wrapping the cast failure.
	    if(o == null)
		throw new ArgumentNullException(nameof(o));
	    DbMailboxMessageAssociation instance = null;
	    try { instance =(DbMailboxMessageAssociation)o; }
	    catch(Exception e) { throw new ArgumentException(String.Format("Expected instance of {0}", typeof(DbMailboxMessageAssociation)), nameof(instance), e);}
	    return this.MapToSource(instance);
	}

	/// <summary>
	/// Maps a <see cref="TormeRo.Core.Mail.MailboxMailMessage" /> to a <see cref="DbMailboxMessageAssociation" />
	/// </summary>
	public object MapToTarget(object o)
	{
	    if(o == null)
		throw new ArgumentNullException(nameof(o));
	    TormeRo.Core.Mail.MailboxMailMessage instance = null;
	    try { instance =(TormeRo.Core.Mail.MailboxMailMessage)o; }
	    catch(Exception e) { throw new ArgumentException(String.Format("Expected instance of {0}", typeof(TormeRo.Core.Mail.MailboxMailMessage)), nameof(instance), e);}
	    return this.MapToTarget(instance);
	}

	/// <summary>
	/// Maps a <see cref="TormeRo.Core.Mail.MailboxMailMessage" /> to a <see cref="DbMailboxMessageAssociation" />
	/// </summary>
	public DbMailboxMessageAssociation MapToTarget(TormeRo.Core.Mail.MailboxMailMessage instance)
	{
	    // Null yields null. An empty Key, SourceEntityKey or TargetEntityKey is skipped and left
	    // at the new row's starting value. MailStatusFlag and DeliveredTime are always copied
	    // without a check.
	    if(instance == null)
		return null;
	    var retVal =new DbMailboxMessageAssociation();
	    if(instance.Key.HasValue)
		retVal.Key = instance.Key.Value;
	    if(instance.SourceEntityKey.HasValue)
		retVal.SourceKey = instance.SourceEntityKey.Value;
	    if(instance.TargetEntityKey.HasValue)
		retVal.TargetEntityKey = instance.TargetEntityKey.Value;
	    retVal.MailStatusFlag = instance.MailStatusFlag;
	    retVal.DeliveredTime = instance.DeliveredTime;
	    return retVal;
	}

	/// <summary>
	/// Maps a <see cref="DbMailboxMessageAssociation" /> to a <see cref="TormeRo.Core.Mail.MailboxMailMessage" />
	/// </summary>
	public TormeRo.Core.Mail.MailboxMailMessage MapToSource(DbMailboxMessageAssociation instance)
	{
	    if(instance == null)
		return null;
	    var retVal =new TormeRo.Core.Mail.MailboxMailMessage();
	    // SourceKey comes back without a HasValue check. An empty TargetEntityKey on the row
	    // leaves the model's TargetEntityKey at its starting value instead of overwriting it.
	    retVal.SourceEntityKey = instance.SourceKey;
	    retVal.Key = instance.Key;
	    if(instance.TargetEntityKey.HasValue)
		retVal.TargetEntityKey = instance.TargetEntityKey.Value;
	    retVal.MailStatusFlag = instance.MailStatusFlag;
	    retVal.DeliveredTime = instance.DeliveredTime;
	    return retVal;
	}

    }
}
