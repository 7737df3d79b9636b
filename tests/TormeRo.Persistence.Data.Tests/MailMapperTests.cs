/*
 * Checks that the mail models map to their database rows and back through the mappers that
 * ModelMapper hands out. Mapping fills each model with distinct values and compares both
 * directions. Extra string arguments name properties that the row holds under another name.
 */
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

            // MailMessage's From, To and TimeStamp are held on the row as FromInfo, ToInfo and
            // MessageUtc, so they are paired by hand.
            Mapping.AssertRoundTrip<MailMessage, DbMailMessage>(mapper, Mapping.Populate(new MailMessage()),
                "From=FromInfo", "To=ToInfo", "TimeStamp=MessageUtc");
        }

        [Fact]
        public void MailboxMapsToItsRowAndBack()
        {
            var mapper = Mapping.Find<Mailbox, DbMailbox>();

            Mapping.AssertRoundTrip<Mailbox, DbMailbox>(mapper, Mapping.Populate(new Mailbox()));
        }

        [Fact]
        public void MailboxMailMessageMapsToItsRowAndBack()
        {
            var mapper = Mapping.Find<MailboxMailMessage, DbMailboxMessageAssociation>();

            Mapping.AssertRoundTrip<MailboxMailMessage, DbMailboxMessageAssociation>(mapper, Mapping.Populate(new MailboxMailMessage()),
                "SourceEntityKey=SourceKey");
        }

        [Fact]
        public void FlagsAndStatusKeepEveryBitBothWays()
        {
            var messages = Mapping.Find<MailMessage, DbMailMessage>();
            var links = Mapping.Find<MailboxMailMessage, DbMailboxMessageAssociation>();
            // 1|4|64 gives 69 and 2|8 gives 10. Combining several bits checks that the whole
            // number is carried across, not just a single member.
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
