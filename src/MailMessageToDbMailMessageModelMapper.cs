using System;
using TormeRo.Core.Model.Map.Builder;
using TormeRo.Core.Model.Map;
using TormeRo.Persistence.Data.Model.Mail;
using TormeRo.Core.Mail;
namespace TormeRo.Persistence.Data.ModelMap
{
    /// <summary>
    /// Represents a model mapper which maps between <see cref="TormeRo.Core.Mail.MailMessage" /> and <see cref="DbMailMessage" />
    /// </summary>
    public sealed class MailMessageToDbMailMessageModelMapper : IModelMapper, IModelMapper<TormeRo.Core.Mail.MailMessage, DbMailMessage>
    {
	/// <summary>
	/// Every field is copied by hand in both directions, so a property added to MailMessage or
	/// DbMailMessage needs a matching line in both MapToTarget and MapToSource.
	/// </summary>
	private ModelMapper m_mapper;

	public MailMessageToDbMailMessageModelMapper(ModelMapper mapper)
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
		return typeof(TormeRo.Core.Mail.MailMessage);
	    }
	}

	/// <summary>
	/// Gets the destination type of the mapper
	/// </summary>
	public Type TargetType
	{
	    get
	    {
		return typeof(DbMailMessage);
	    }
	}

	/// <summary>
	/// Maps a <see cref="DbMailMessage" /> to an instance of <see cref="TormeRo.Core.Mail.MailMessage" /> instance
	/// </summary>
	public object MapToSource(object o)
	{
	    // The untyped entry points throw on null, while the typed overloads they call return null
	    // for null. A value of the wrong runtime type fails the cast and is rethrown as
	    // ArgumentException, with the cast failure as the inner exception.
	    if(o == null)
		throw new ArgumentNullException(nameof(o));
	    DbMailMessage instance = null;
	    try { instance =(DbMailMessage)o; }
	    catch(Exception e) { throw new ArgumentException(String.Format("Expected instance of {0}", typeof(DbMailMessage)), nameof(instance), e);}
	    return this.MapToSource(instance);
	}

	/// <summary>
	/// Maps a <see cref="TormeRo.Core.Mail.MailMessage" /> to a <see cref="DbMailMessage" />
	/// </summary>
	public object MapToTarget(object o)
	{
	    if(o == null)
		throw new ArgumentNullException(nameof(o));
	    TormeRo.Core.Mail.MailMessage instance = null;
	    try { instance =(TormeRo.Core.Mail.MailMessage)o; }
	    catch(Exception e) { throw new ArgumentException(String.Format("Expected instance of {0}", typeof(TormeRo.Core.Mail.MailMessage)), nameof(instance), e);}
	    return this.MapToTarget(instance);
	}

	/// <summary>
	/// Maps a <see cref="TormeRo.Core.Mail.MailMessage" /> to a <see cref="DbMailMessage" />
	/// </summary>
	public DbMailMessage MapToTarget(TormeRo.Core.Mail.MailMessage instance)
	{
	    // Null in gives null out. An empty Key, CreatedByKey, ObsoletedByKey or ObsoletionTime is
	    // skipped rather than written, so that column keeps whatever the new DbMailMessage starts
	    // with.
	    if(instance == null)
		return null;
	    var retVal =new DbMailMessage();
	    retVal.Body = instance.Body;
	    retVal.Flags = instance.Flags;
	    retVal.FromKey = instance.FromKey;
	    if(instance.Key.HasValue)
		retVal.Key = instance.Key.Value;
	    retVal.Subject = instance.Subject;
	    retVal.FromInfo = instance.FromInfo;
	    retVal.ToInfo = instance.ToInfo;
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
	/// Maps a <see cref="DbMailMessage" /> to a <see cref="TormeRo.Core.Mail.MailMessage" />
	/// </summary>
	public TormeRo.Core.Mail.MailMessage MapToSource(DbMailMessage instance)
	{
	    if(instance == null)
		return null;
	    var retVal =new TormeRo.Core.Mail.MailMessage();
	    retVal.CreationTime = instance.CreationTime;
	    // Key and CreatedByKey are taken from the row without a check. ObsoletedByKey and
	    // ObsoletionTime are set on the model only when the row holds a value.
	    retVal.Key = instance.Key;
	    retVal.Body = instance.Body;
	    retVal.Flags = instance.Flags;
	    retVal.FromKey = instance.FromKey;
	    retVal.Subject = instance.Subject;
	    retVal.FromInfo = instance.FromInfo;
	    retVal.ToInfo = instance.ToInfo;
	    retVal.CreatedByKey = instance.CreatedByKey;
	    if(instance.ObsoletedByKey.HasValue)
		retVal.ObsoletedByKey = instance.ObsoletedByKey.Value;
	    if(instance.ObsoletionTime.HasValue)
		retVal.ObsoletionTime = instance.ObsoletionTime.Value;
	    return retVal;
	}

    }
}
