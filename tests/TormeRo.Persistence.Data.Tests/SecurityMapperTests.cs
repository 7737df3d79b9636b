using TormeRo.Core.Model.Security;
using TormeRo.Persistence.Data.Model.Security;

namespace TormeRo.Persistence.Data.Tests
{
    public class SecurityMapperTests
    {
        [Fact]
        public void SecurityUserMapsToItsRowAndBack()
        {
            var mapper = Mapping.Find<SecurityUser, DbSecurityUser>();

            Mapping.AssertRoundTrip<SecurityUser, DbSecurityUser>(mapper, Mapping.Populate(new SecurityUser()));
        }

        [Fact]
        public void SecurityUserReadsNoInvalidLoginAttemptsAsNone()
        {
            var mapper = Mapping.Find<SecurityUser, DbSecurityUser>();

            SecurityUser user = mapper.MapToSource(new DbSecurityUser { UserName = "clerk", InvalidLoginAttempts = null });

            Assert.Equal(0, user.InvalidLoginAttempts);
            Assert.Equal("clerk", user.UserName);
        }
    }
}
