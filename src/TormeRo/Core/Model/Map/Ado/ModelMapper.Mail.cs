using TormeRo.Core.Mail;
using TormeRo.Core.Model.Map.Builder;
using TormeRo.Persistence.Data.Model.Mail;
using System;
using System.Diagnostics.CodeAnalysis;

namespace TormeRo.Core.Model.Map.Ado
{
    /// <summary>
    /// Represents a model mapper which can map <see cref="MailMessage"/> to and from its <see cref="DbMailMessage"/> state type.
    /// </summary>
    [ExcludeFromCodeCoverageAttribute]
    public sealed class MailMessageToDbMailMessageModelMapper : IModelMapper, IModelMapper<MailMessage, DbMailMessage>
    {
        private ModelMapper m_mapper;
        /// <summary>
        /// Creates a new instance of the model mapper
        /// </summary>
        public MailMessageToDbMailMessageModelMapper(ModelMapper mapper)
        {
            m_mapper = mapper;
        }

        /// <summary>
        /// Gets the source type for the mapper
        /// </summary>
        public Type SourceType => typeof(MailMessage);

        /// <summary>
        /// Gets the target type for the mapper
        /// </summary>
        public Type TargetType => typeof(DbMailMessage);

        /// <summary>
        /// Map to the source model
        /// </summary>
        public object MapToSource(object o)
        {
            // The untyped entry points throw on null and on a wrong runtime type. The typed
            // overloads they forward to return null for null.
            if (o == null)
            {
                throw new ArgumentNullException(nameof(o));
            }
            DbMailMessage instance;
            // The cast failure is kept as the inner exception of the ArgumentException.
            try { instance = (DbMailMessage)o; }
            catch (Exception e)
            {
                throw new ArgumentException($"Expected instance of {typeof(DbMailMessage)}", nameof(instance), e);
            }
            // Calling through the typed variable reaches the typed overload. Passing the object
            // would recurse into this method.
            return MapToSource(instance);
        }

        /// <summary>
        /// Map to target type
        /// </summary>
        public object MapToTarget(object o)
        {
            if (o == null)
            {
                throw new ArgumentNullException(nameof(o));
            }
            MailMessage instance;
            try { instance = (MailMessage)o; }
            catch (Exception e)
            {
                throw new ArgumentException($"Expected instance of {typeof(MailMessage)}", nameof(instance), e);
            }
            return MapToTarget(instance);
        }

        /// <summary>
        /// Maps <paramref name="instance"/> to a <see cref="DbMailMessage"/>
        /// </summary>
        public DbMailMessage MapToTarget(MailMessage instance)
        {
            if (instance == null)
                return null;

            DbMailMessage retVal = new DbMailMessage();
            retVal.Body = instance.Body;
            // Flags is stored as its underlying int value, and the reverse cast in MapToSource
            // restores it bit for bit.
            retVal.Flags = (int)instance.Flags;
            // Property names differ between the two sides: From is FromInfo, To is ToInfo and
            // TimeStamp is MessageUtc on the row.
            retVal.FromInfo = instance.From;
            // An absent Key leaves the row key at the value a new DbMailMessage starts with.
            if (instance.Key.HasValue)
                retVal.Key = instance.Key.Value;
            // The timestamp is copied as is, with no time zone conversion in either direction.
            retVal.MessageUtc = instance.TimeStamp;
            retVal.Subject = instance.Subject;
            retVal.ToInfo = instance.To;
            // Update and obsoletion audit values are copied only when present, so a null never
            // overwrites what the row constructor set.
            if (instance.UpdatedByKey.HasValue)
                retVal.UpdatedByKey = instance.UpdatedByKey.Value;
            if (instance.UpdatedTime.HasValue)
                retVal.UpdatedTime = instance.UpdatedTime.Value;
            if (instance.CreatedByKey.HasValue)
                retVal.CreatedByKey = instance.CreatedByKey.Value;
            if (instance.ObsoletedByKey.HasValue)
                retVal.ObsoletedByKey = instance.ObsoletedByKey.Value;
            retVal.CreationTime = instance.CreationTime;
            if (instance.ObsoletionTime.HasValue)
                retVal.ObsoletionTime = instance.ObsoletionTime.Value;
            return retVal;
        }

        /// <summary>
        /// Maps <paramref name="instance"/> to a <see cref="MailMessage"/>
        /// </summary>
        public MailMessage MapToSource(DbMailMessage instance)
        {
            if (instance == null)
                return null;
            MailMessage retVal = new MailMessage();
            retVal.Body = instance.Body;
            // Casting the stored int back to MailMessageFlags does not validate it, so a value
            // with undefined bits comes back unchanged.
            retVal.Flags = (TormeRo.Core.Mail.MailMessageFlags)instance.Flags;
            retVal.From = instance.FromInfo;
            retVal.Key = instance.Key;
            retVal.TimeStamp = instance.MessageUtc;
            retVal.Subject = instance.Subject;
            retVal.To = instance.ToInfo;
            if (instance.UpdatedByKey.HasValue)
                retVal.UpdatedByKey = instance.UpdatedByKey.Value;
            if (instance.UpdatedTime.HasValue)
                retVal.UpdatedTime = instance.UpdatedTime.Value;
            // CreatedByKey is assigned straight from the row, like Key above, without a presence
            // check.
            retVal.CreatedByKey = instance.CreatedByKey;
            if (instance.ObsoletedByKey.HasValue)
                retVal.ObsoletedByKey = instance.ObsoletedByKey.Value;
            retVal.CreationTime = instance.CreationTime;
            if (instance.ObsoletionTime.HasValue)
                retVal.ObsoletionTime = instance.ObsoletionTime.Value;
            return retVal;
        }
    }

    /// <summary>
    /// Represents a model mapper which can map <see cref="Mailbox"/> to and from its <see cref="DbMailbox"/> state type.
    /// </summary>
    [ExcludeFromCodeCoverageAttribute]
    public sealed class MailboxToDbMailboxModelMapper : IModelMapper, IModelMapper<Mailbox, DbMailbox>
    {
        private ModelMapper m_mapper;
        /// <summary>
        /// Creates a new instance of the model mapper
        /// </summary>
        public MailboxToDbMailboxModelMapper(ModelMapper mapper)
        {
            m_mapper = mapper;
        }

        /// <summary>
        /// Gets the source type for the mapper
        /// </summary>
        public Type SourceType => typeof(Mailbox);

        /// <summary>
        /// Gets the target type for the mapper
        /// </summary>
        public Type TargetType => typeof(DbMailbox);

        /// <summary>
        /// Map to the source model
        /// </summary>
        public object MapToSource(object o)
        {
            if (o == null)
            {
                throw new ArgumentNullException(nameof(o));
            }
            DbMailbox instance;
            // A wrong runtime type becomes an ArgumentException wrapping the cast failure, as in
            // the mail message mapper.
            try { instance = (DbMailbox)o; }
            catch (Exception e)
            {
                throw new ArgumentException($"Expected instance of {typeof(DbMailbox)}", nameof(instance), e);
            }
            return MapToSource(instance);
        }

        /// <summary>
        /// Map to target type
        /// </summary>
        public object MapToTarget(object o)
        {
            if (o == null)
            {
                throw new ArgumentNullException(nameof(o));
            }
            Mailbox instance;
            try { instance = (Mailbox)o; }
            catch (Exception e)
            {
                throw new ArgumentException($"Expected instance of {typeof(Mailbox)}", nameof(instance), e);
            }
            return MapToTarget(instance);
        }

        /// <summary>
        /// Maps <paramref name="instance"/> to a <see cref="DbMailbox"/>
        /// </summary>
        public DbMailbox MapToTarget(Mailbox instance)
        {
            if (instance == null)
                return null;

            // An absent Key leaves the new row's key as constructed. OwnerKey and Name are copied
            // without checks.
            DbMailbox retVal = new DbMailbox();
            if (instance.Key.HasValue)
                retVal.Key = instance.Key.Value;
            retVal.OwnerKey = instance.OwnerKey;
            retVal.Name = instance.Name;
            if (instance.CreatedByKey.HasValue)
                retVal.CreatedByKey = instance.CreatedByKey.Value;
            if (instance.ObsoletedByKey.HasValue)
                retVal.ObsoletedByKey = instance.ObsoletedByKey.Value;
            retVal.CreationTime = instance.CreationTime;
            if (instance.ObsoletionTime.HasValue)
                retVal.ObsoletionTime = instance.ObsoletionTime.Value;
            return retVal;
        }

        /// <summary>
        /// Maps <paramref name="instance"/> to a <see cref="Mailbox"/>
        /// </summary>
        public Mailbox MapToSource(DbMailbox instance)
        {
            if (instance == null)
                return null;
            Mailbox retVal = new Mailbox();
            retVal.Key = instance.Key;
            retVal.OwnerKey = instance.OwnerKey;
            retVal.Name = instance.Name;
            // CreatedByKey comes straight from the row. ObsoletedByKey and ObsoletionTime are
            // copied only when present.
            retVal.CreatedByKey = instance.CreatedByKey;
            if (instance.ObsoletedByKey.HasValue)
                retVal.ObsoletedByKey = instance.ObsoletedByKey.Value;
            retVal.CreationTime = instance.CreationTime;
            if (instance.ObsoletionTime.HasValue)
                retVal.ObsoletionTime = instance.ObsoletionTime.Value;
            return retVal;
        }
    }


    /// <summary>
    /// Represents a model mapper which can map <see cref="MailboxMailMessage"/> to and from its <see cref="DbMailboxMessageAssociation"/> state type.
    /// </summary>
    [ExcludeFromCodeCoverageAttribute]
    public sealed class MailboxMailMessageToDbMailboxMessageAssociationModelMapper : IModelMapper, IModelMapper<MailboxMailMessage, DbMailboxMessageAssociation>
    {
        private ModelMapper m_mapper;
        /// <summary>
        /// Creates a new instance of the model mapper
        /// </summary>
        public MailboxMailMessageToDbMailboxMessageAssociationModelMapper(ModelMapper mapper)
        {
            m_mapper = mapper;
        }

        /// <summary>
        /// Gets the source type for the mapper
        /// </summary>
        public Type SourceType => typeof(MailboxMailMessage);

        /// <summary>
        /// Gets the target type for the mapper
        /// </summary>
        public Type TargetType => typeof(DbMailboxMessageAssociation);

        /// <summary>
        /// Map to the source model
        /// </summary>
        public object MapToSource(object o)
        {
            if (o == null)
            {
                throw new ArgumentNullException(nameof(o));
            }
            DbMailboxMessageAssociation instance;
            // A wrong runtime type becomes an ArgumentException wrapping the cast failure.
            try { instance = (DbMailboxMessageAssociation)o; }
            catch (Exception e)
            {
                throw new ArgumentException($"Expected instance of {typeof(DbMailboxMessageAssociation)}", nameof(instance), e);
            }
            return MapToSource(instance);
        }

        /// <summary>
        /// Map to target type
        /// </summary>
        public object MapToTarget(object o)
        {
            if (o == null)
            {
                throw new ArgumentNullException(nameof(o));
            }
            MailboxMailMessage instance;
            try { instance = (MailboxMailMessage)o; }
            catch (Exception e)
            {
                throw new ArgumentException($"Expected instance of {typeof(MailboxMailMessage)}", nameof(instance), e);
            }
            return MapToTarget(instance);
        }

        /// <summary>
        /// Maps <paramref name="instance"/> to a <see cref="DbMailboxMessageAssociation"/>
        /// </summary>
        public DbMailboxMessageAssociation MapToTarget(MailboxMailMessage instance)
        {
            if (instance == null)
                return null;

            // This link carries no audit fields. Only the key, both ends and the status flag are
            // mapped.
            DbMailboxMessageAssociation retVal = new DbMailboxMessageAssociation();
            if (instance.Key.HasValue)
                retVal.Key = instance.Key.Value;
            // The business object's SourceEntityKey is stored as SourceKey. When it has no value,
            // the row's source key keeps its constructed value.
            if (instance.SourceEntityKey.HasValue)
                retVal.SourceKey = instance.SourceEntityKey.Value;
            retVal.TargetKey = instance.TargetKey;
            // The status is stored as its underlying int. MapToSource casts it back without
            // checking that the value is a defined MailStatusFlags member.
            retVal.MailStatusFlag = (int)instance.MailStatusFlag;
            return retVal;
        }

        /// <summary>
        /// Maps <paramref name="instance"/> to a <see cref="MailboxMailMessage"/>
        /// </summary>
        public MailboxMailMessage MapToSource(DbMailboxMessageAssociation instance)
        {
            if (instance == null)
                return null;
            MailboxMailMessage retVal = new MailboxMailMessage();
            retVal.Key = instance.Key;
            retVal.SourceEntityKey = instance.SourceKey;
            retVal.TargetKey = instance.TargetKey;
            retVal.MailStatusFlag = (TormeRo.Core.Mail.MailStatusFlags)instance.MailStatusFlag;
            return retVal;
        }
    }

}
