/*
 * Checks that each security model maps to its row and back, and that one policy-instance mapper
 * serves role, device and application policy rows. It also checks how the grant type, absent keys
 * and a missing login count are carried. Round trips go through Mapping.AssertRoundTrip, which
 * pairs same-named properties plus any renames given.
 */
using TormeRo.Core.Model.Security;
using TormeRo.Persistence.Data.Model.Security;

namespace TormeRo.Persistence.Data.Tests
{
    public class SecurityMapperTests
    {
        [Fact]
        public void SecurityUserMapsToItsRowAndBack()
        {
            // Populate throws NotSupportedException for any writable property whose type it does
            // not handle, so this test also fails if the model gains such a property.
            var mapper = Mapping.Find<SecurityUser, DbSecurityUser>();

            Mapping.AssertRoundTrip<SecurityUser, DbSecurityUser>(mapper, Mapping.Populate(new SecurityUser()));
        }

        [Fact]
        public void SecurityRoleMapsToItsRowAndBack()
        {
            var mapper = Mapping.Find<SecurityRole, DbSecurityRole>();

            Mapping.AssertRoundTrip<SecurityRole, DbSecurityRole>(mapper, Mapping.Populate(new SecurityRole()));
        }

        [Fact]
        public void SecurityDeviceMapsToItsRowAndBack()
        {
            var mapper = Mapping.Find<SecurityDevice, DbSecurityDevice>();

            // The device's Name is held on the row as PublicId.
            Mapping.AssertRoundTrip<SecurityDevice, DbSecurityDevice>(mapper, Mapping.Populate(new SecurityDevice()), "Name=PublicId");
        }

        [Fact]
        public void SecurityApplicationMapsToItsRowAndBack()
        {
            var mapper = Mapping.Find<SecurityApplication, DbSecurityApplication>();

            // Application rows hold Name as PublicId and ApplicationSecret as Secret. Other
            // same-named properties are still paired automatically.
            Mapping.AssertRoundTrip<SecurityApplication, DbSecurityApplication>(mapper, Mapping.Populate(new SecurityApplication()), "Name=PublicId", "ApplicationSecret=Secret");
        }

        [Fact]
        public void SecurityPolicyMapsToItsRowAndBack()
        {
            var mapper = Mapping.Find<SecurityPolicy, DbSecurityPolicy>();

            Mapping.AssertRoundTrip<SecurityPolicy, DbSecurityPolicy>(mapper, Mapping.Populate(new SecurityPolicy()));
        }

        [Fact]
        public void SecurityProvenanceMapsToItsRowAndBack()
        {
            var mapper = Mapping.Find<SecurityProvenance, DbSecurityProvenance>();

            // CreationTime is held on the row as Established.
            Mapping.AssertRoundTrip<SecurityProvenance, DbSecurityProvenance>(mapper, Mapping.Populate(new SecurityProvenance()), "CreationTime=Established");
        }

        [Fact]
        public void SecurityChallengeMapsToItsRowAndBack()
        {
            var mapper = Mapping.Find<SecurityChallenge, DbSecurityChallenge>();

            Mapping.AssertRoundTrip<SecurityChallenge, DbSecurityChallenge>(mapper, Mapping.Populate(new SecurityChallenge()));
        }

        [Fact]
        public void RolePolicyMapperHandsOutItsRowAndReachesTheOtherTwo()
        {
            // AssertRoundTrip casts the mapper to the typed interface for each row type. This
            // passes only if the one object found for role policies also implements the device and
            // application mappings.
            var mapper = Mapping.Find<SecurityPolicyInstance, DbSecurityRolePolicy>();
            // One populated instance is reused, so all three rows are checked against the same
            // values.
            var instance = Mapping.Populate(new SecurityPolicyInstance());

            Mapping.AssertRoundTrip<SecurityPolicyInstance, DbSecurityRolePolicy>(mapper, instance, "SourceEntityKey=SourceKey");
            Mapping.AssertRoundTrip<SecurityPolicyInstance, DbSecurityDevicePolicy>(mapper, instance, "SourceEntityKey=SourceKey");
            Mapping.AssertRoundTrip<SecurityPolicyInstance, DbSecurityApplicationPolicy>(mapper, instance, "SourceEntityKey=SourceKey");
        }

        [Fact]
        public void DevicePolicyMapperHandsOutItsRowAndReachesTheOtherTwo()
        {
            // This is the same check as for role policies, starting from the mapper found for
            // device policy rows.
            var mapper = Mapping.Find<SecurityPolicyInstance, DbSecurityDevicePolicy>();
            var instance = Mapping.Populate(new SecurityPolicyInstance());

            Mapping.AssertRoundTrip<SecurityPolicyInstance, DbSecurityDevicePolicy>(mapper, instance, "SourceEntityKey=SourceKey");
            Mapping.AssertRoundTrip<SecurityPolicyInstance, DbSecurityRolePolicy>(mapper, instance, "SourceEntityKey=SourceKey");
            Mapping.AssertRoundTrip<SecurityPolicyInstance, DbSecurityApplicationPolicy>(mapper, instance, "SourceEntityKey=SourceKey");
        }

        [Fact]
        public void ApplicationPolicyMapperHandsOutItsRowAndReachesTheOtherTwo()
        {
            // Here the check starts from the application policy mapper.
            var mapper = Mapping.Find<SecurityPolicyInstance, DbSecurityApplicationPolicy>();
            var instance = Mapping.Populate(new SecurityPolicyInstance());

            Mapping.AssertRoundTrip<SecurityPolicyInstance, DbSecurityApplicationPolicy>(mapper, instance, "SourceEntityKey=SourceKey");
            Mapping.AssertRoundTrip<SecurityPolicyInstance, DbSecurityRolePolicy>(mapper, instance, "SourceEntityKey=SourceKey");
            Mapping.AssertRoundTrip<SecurityPolicyInstance, DbSecurityDevicePolicy>(mapper, instance, "SourceEntityKey=SourceKey");
        }

        [Fact]
        public void GrantTypeIsStoredAsItsIntAndCastBack()
        {
            var mapper = Mapping.Find<SecurityPolicyInstance, DbSecurityRolePolicy>();

            // The enum is carried as its number both ways. Value 2 becomes row value 2, and row
            // value 7 comes back as (PolicyGrantType)7.
            DbSecurityRolePolicy row = mapper.MapToTarget(new SecurityPolicyInstance { GrantType = (PolicyGrantType)2 });

            Assert.Equal(2, row.GrantType);
            Assert.Equal((PolicyGrantType)7, mapper.MapToSource(new DbSecurityRolePolicy { GrantType = 7 }).GrantType);
        }

        [Fact]
        public void AbsentPolicyInstanceKeysComeBackWithAValue()
        {
            var mapper = Mapping.Find<SecurityPolicyInstance, DbSecurityRolePolicy>();

            // An instance with no keys set goes to a row and back, and each of the three keys must
            // then read Guid.Empty.
            SecurityPolicyInstance back = mapper.MapToSource(mapper.MapToTarget(new SecurityPolicyInstance()));

            Assert.Equal(Guid.Empty, back.Key);
            Assert.Equal(Guid.Empty, back.SourceEntityKey);
            Assert.Equal(Guid.Empty, back.PolicyKey);
        }

        [Fact]
        public void SecurityUserReadsNoInvalidLoginAttemptsAsNone()
        {
            var mapper = Mapping.Find<SecurityUser, DbSecurityUser>();

            // A row whose InvalidLoginAttempts is null must give a user with 0 attempts, while
            // other fields such as UserName are still copied.
            SecurityUser user = mapper.MapToSource(new DbSecurityUser { UserName = "clerk", InvalidLoginAttempts = null });

            Assert.Equal(0, user.InvalidLoginAttempts);
            Assert.Equal("clerk", user.UserName);
        }
    }
}
