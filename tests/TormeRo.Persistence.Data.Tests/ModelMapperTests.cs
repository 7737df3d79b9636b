/*
 * Checks how ModelMapper looks up mappers. It also checks that the untyped IModelMapper calls
 * throw on null or on an object of the wrong type, while the typed calls pass null through.
 */
using TormeRo.Core.Mail;
using TormeRo.Core.Model.Map;
using TormeRo.Core.Model.Map.Builder;
using TormeRo.Persistence.Data.Model.Mail;
using TormeRo.Persistence.Data.Model.Security;

namespace TormeRo.Persistence.Data.Tests
{
    public class ModelMapperTests
    {
        [Fact]
        public void GivesNullForAPairWithNoMapper()
        {
            Assert.Null(Mapping.Mapper.GetModelMapper(typeof(MailMessage), typeof(DbMailbox)));
            // The lookup depends on direction: with a row as source and its model as target, no
            // mapper is found.
            Assert.Null(Mapping.Mapper.GetModelMapper(typeof(DbMailMessage), typeof(MailMessage)));
        }

        [Fact]
        public void KeepsTheSameOneOfTwoMappersForOnePairOnEveryRun()
        {
            // Two separate ModelMapper instances are used, so the pick for this pair must come out
            // the same without relying on the state of one instance.
            IModelMapper first = new ModelMapper().GetModelMapper(typeof(Mailbox), typeof(DbMailbox));
            IModelMapper second = new ModelMapper().GetModelMapper(typeof(Mailbox), typeof(DbMailbox));

            Assert.IsType<TormeRo.Core.Model.Map.Ado.MailboxToDbMailboxModelMapper>(first);
            Assert.IsType<TormeRo.Core.Model.Map.Ado.MailboxToDbMailboxModelMapper>(second);
        }

        [Fact]
        public void UntypedMappingRejectsNullAndObjectsOfTheWrongType()
        {
            IModelMapper mapper = Mapping.Mapper.GetModelMapper(typeof(MailMessage), typeof(DbMailMessage));

            Assert.Throws<ArgumentNullException>(() => mapper.MapToTarget(null));
            Assert.Throws<ArgumentNullException>(() => mapper.MapToSource(null));
            // An object of the wrong type is reported as ArgumentException, with the failed cast
            // kept as its inner exception.
            var wrong = Assert.Throws<ArgumentException>(() => mapper.MapToTarget(new DbSecurityUser()));
            Assert.IsType<InvalidCastException>(wrong.InnerException);
            // Passing a model where a row is expected fails the same way.
            Assert.Throws<ArgumentException>(() => mapper.MapToSource(new MailMessage()));
        }

        [Fact]
        public void UntypedMappingReachesTheTypedOne()
        {
            IModelMapper mapper = Mapping.Mapper.GetModelMapper(typeof(MailMessage), typeof(DbMailMessage));

            var row = Assert.IsType<DbMailMessage>(mapper.MapToTarget(new MailMessage { Subject = "s" }));
            Assert.Equal("s", Assert.IsType<MailMessage>(mapper.MapToSource(row)).Subject);
        }

        [Fact]
        public void TypedMappingGivesNullForNull()
        {
            var mapper = Mapping.Find<MailMessage, DbMailMessage>();

            // The typed calls return null for null instead of throwing as the untyped ones do.
            Assert.Null(mapper.MapToTarget(null));
            Assert.Null(mapper.MapToSource(null));
        }
    }
}
