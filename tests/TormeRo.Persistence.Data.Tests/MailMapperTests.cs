using TormeRo.Core.Mail;
using TormeRo.Persistence.Data.Model.Mail;

namespace TormeRo.Persistence.Data.Tests
{
    public class MailMapperTests
    {
        [Fact]
        public void MailMessageMapsToItsRowAndBack()
        {
            var mapper = Mapping.Find<MailMessage, DbMailMessage>();
            var message = Mapping.Populate(new MailMessage());

            DbMailMessage row = mapper.MapToTarget(message);
            Mapping.AssertRowHolds(message, row, "From=FromInfo", "To=ToInfo", "TimeStamp=MessageUtc");
            Mapping.AssertSame(message, mapper.MapToSource(row));
        }

        [Fact]
        public void MailboxMapsToItsRowAndBack()
        {
            var mapper = Mapping.Find<Mailbox, DbMailbox>();
            var mailbox = Mapping.Populate(new Mailbox());

            DbMailbox row = mapper.MapToTarget(mailbox);
            Mapping.AssertRowHolds(mailbox, row);
            Mapping.AssertSame(mailbox, mapper.MapToSource(row));
        }

        [Fact]
        public void MailboxMailMessageMapsToItsRowAndBack()
        {
            var mapper = Mapping.Find<MailboxMailMessage, DbMailboxMessageAssociation>();
            var link = Mapping.Populate(new MailboxMailMessage());

            DbMailboxMessageAssociation row = mapper.MapToTarget(link);
            Mapping.AssertRowHolds(link, row, "SourceEntityKey=SourceKey");
            Mapping.AssertSame(link, mapper.MapToSource(row));
        }

        [Fact]
        public void FlagsAndStatusKeepEveryBitBothWays()
        {
            var messages = Mapping.Find<MailMessage, DbMailMessage>();
            var links = Mapping.Find<MailboxMailMessage, DbMailboxMessageAssociation>();
            var flags = (MailMessageFlags)(1 | 4 | 64);
            var status = (MailStatusFlags)(2 | 8);

            DbMailMessage row = messages.MapToTarget(new MailMessage { Flags = flags });
            DbMailboxMessageAssociation link = links.MapToTarget(new MailboxMailMessage { MailStatusFlag = status });

            Assert.Equal(69, row.Flags);
            Assert.Equal(10, link.MailStatusFlag);
            Assert.Equal(flags, messages.MapToSource(row).Flags);
            Assert.Equal(status, links.MapToSource(link).MailStatusFlag);
        }
    }
}
