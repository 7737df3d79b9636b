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
            var rule = Mapping.Populate(new RelationshipValidationRule());

            DbRelationshipValidationRule row = mapper.MapToTarget(rule);
            Mapping.AssertRowHolds(rule, row);
            Mapping.AssertSame(rule, mapper.MapToSource(row));
        }

        [Fact]
        public void BiDefinitionMapsToItsQueryResultAndBack()
        {
            var mapper = Mapping.Find<BiDefinition, DbBiQueryResult>();
            var definition = Mapping.Populate(new BiDefinition());

            DbBiQueryResult row = mapper.MapToTarget(definition);
            Mapping.AssertRowHolds(definition, row);
            Mapping.AssertSame(definition, mapper.MapToSource(row));
        }
    }
}
