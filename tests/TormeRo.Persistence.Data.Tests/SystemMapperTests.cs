/*
 * Checks that a relationship validation rule and a BI definition each map to their rows and back,
 * with every same-named property matching in both directions and no renamed properties.
 */
using TormeRo.BI.Model;
using TormeRo.Core.Model.DataTypes;
using TormeRo.Persistence.Data.Model.Sys;

namespace TormeRo.Persistence.Data.Tests
{
    public class SystemMapperTests
    {
        [Fact]
        public void RelationshipValidationRuleMapsToItsRowAndBack()
        {
            var mapper = Mapping.Find<RelationshipValidationRule, DbRelationshipValidationRule>();

            Mapping.AssertRoundTrip<RelationshipValidationRule, DbRelationshipValidationRule>(mapper, Mapping.Populate(new RelationshipValidationRule()));
        }

        [Fact]
        public void BiDefinitionMapsToItsQueryResultAndBack()
        {
            // For BiDefinition, the target type is the query result row.
            var mapper = Mapping.Find<BiDefinition, DbBiQueryResult>();

            Mapping.AssertRoundTrip<BiDefinition, DbBiQueryResult>(mapper, Mapping.Populate(new BiDefinition()));
        }
    }
}
