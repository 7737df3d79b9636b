/*
 * Checks the concept, reference term, code system, identity and definition mappers in the same way
 * as the act tests. Each test looks up the mapper, round-trips a sample from Mapping.Populate and
 * pairs renamed properties as "Model=Row". Most types here need no renaming. Association rows keep
 * their owner in SourceKey and, where they have one, their target in TargetKey. The last two tests
 * cover the extension type, whose handler is stored as a type name and loaded back from it.
 */
using TormeRo.Core.Model.Acts;
using TormeRo.Core.Model.DataTypes;
using TormeRo.Persistence.Data.Model.Acts;
using TormeRo.Persistence.Data.Model.Concepts;
using TormeRo.Persistence.Data.Model.DataType;
using TormeRo.Persistence.Data.Model.Extensibility;

namespace TormeRo.Persistence.Data.Tests
{
    public class ConceptMapperTests
    {
        [Fact]
        public void ConceptMapsToItsRowAndBack()
        {
            var mapper = Mapping.Find<Concept, DbConceptVersion>();

            // Concepts are versioned like acts and entities, with the same two version column
            // renamings.
            Mapping.AssertRoundTrip<Concept, DbConceptVersion>(mapper, Mapping.Populate(new Concept()), "VersionSequence=VersionSequenceId", "PreviousVersionKey=ReplacesVersionKey");
        }

        [Fact]
        public void ConceptClassMapsToItsRowAndBack()
        {
            var mapper = Mapping.Find<ConceptClass, DbConceptClass>();

            // Concept classes, sets, relationship types and reference terms map with no renamed
            // properties.
            Mapping.AssertRoundTrip<ConceptClass, DbConceptClass>(mapper, Mapping.Populate(new ConceptClass()));
        }

        [Fact]
        public void ConceptNameMapsToItsRowAndBack()
        {
            var mapper = Mapping.Find<ConceptName, DbConceptName>();

            Mapping.AssertRoundTrip<ConceptName, DbConceptName>(mapper, Mapping.Populate(new ConceptName()), "SourceEntityKey=SourceKey");
        }

        [Fact]
        public void ConceptSetMapsToItsRowAndBack()
        {
            var mapper = Mapping.Find<ConceptSet, DbConceptSet>();

            Mapping.AssertRoundTrip<ConceptSet, DbConceptSet>(mapper, Mapping.Populate(new ConceptSet()));
        }

        [Fact]
        public void ConceptSetCompositionMapsToItsRowAndBack()
        {
            var mapper = Mapping.Find<ConceptSetComposition, DbConceptSetComposition>();

            Mapping.AssertRoundTrip<ConceptSetComposition, DbConceptSetComposition>(mapper, Mapping.Populate(new ConceptSetComposition()), "SourceEntityKey=SourceKey");
        }

        [Fact]
        public void ConceptRelationshipMapsToItsRowAndBack()
        {
            var mapper = Mapping.Find<ConceptRelationship, DbConceptRelationship>();

            // The related concept, the model's TargetConceptKey, is stored in the generic
            // TargetKey column.
            Mapping.AssertRoundTrip<ConceptRelationship, DbConceptRelationship>(mapper, Mapping.Populate(new ConceptRelationship()), "SourceEntityKey=SourceKey", "TargetConceptKey=TargetKey");
        }

        [Fact]
        public void ConceptRelationshipTypeMapsToItsRowAndBack()
        {
            var mapper = Mapping.Find<ConceptRelationshipType, DbConceptRelationshipType>();

            Mapping.AssertRoundTrip<ConceptRelationshipType, DbConceptRelationshipType>(mapper, Mapping.Populate(new ConceptRelationshipType()));
        }

        [Fact]
        public void ConceptReferenceTermMapsToItsRowAndBack()
        {
            var mapper = Mapping.Find<ConceptReferenceTerm, DbConceptReferenceTerm>();

            // A concept reference term stores its reference term key as TargetKey, the same way it
            // would store a relationship target.
            Mapping.AssertRoundTrip<ConceptReferenceTerm, DbConceptReferenceTerm>(mapper, Mapping.Populate(new ConceptReferenceTerm()), "SourceEntityKey=SourceKey", "ReferenceTermKey=TargetKey");
        }

        [Fact]
        public void ReferenceTermMapsToItsRowAndBack()
        {
            var mapper = Mapping.Find<ReferenceTerm, DbReferenceTerm>();

            Mapping.AssertRoundTrip<ReferenceTerm, DbReferenceTerm>(mapper, Mapping.Populate(new ReferenceTerm()));
        }

        [Fact]
        public void ReferenceTermNameMapsToItsRowAndBack()
        {
            var mapper = Mapping.Find<ReferenceTermName, DbReferenceTermName>();

            // Two renamings besides the owner key: the model's Language is stored as LanguageCode
            // and its Name as Value.
            Mapping.AssertRoundTrip<ReferenceTermName, DbReferenceTermName>(mapper, Mapping.Populate(new ReferenceTermName()), "SourceEntityKey=SourceKey", "Language=LanguageCode", "Name=Value");
        }

        [Fact]
        public void CodeSystemMapsToItsRowAndBack()
        {
            var mapper = Mapping.Find<CodeSystem, DbCodeSystem>();

            Mapping.AssertRoundTrip<CodeSystem, DbCodeSystem>(mapper, Mapping.Populate(new CodeSystem()));
        }

        [Fact]
        public void ConceptTagMapsToItsRowAndBack()
        {
            var mapper = Mapping.Find<ConceptTag, DbConceptTag>();

            Mapping.AssertRoundTrip<ConceptTag, DbConceptTag>(mapper, Mapping.Populate(new ConceptTag()), "SourceEntityKey=SourceKey");
        }

        [Fact]
        public void ConceptExtensionMapsToItsRowAndBack()
        {
            var mapper = Mapping.Find<ConceptExtension, DbConceptExtension>();

            // As with acts and entities, the extension value is compared with the row's Value
            // column.
            Mapping.AssertRoundTrip<ConceptExtension, DbConceptExtension>(mapper, Mapping.Populate(new ConceptExtension()), "SourceEntityKey=SourceKey", "ExtensionValueData=Value");
        }

        [Fact]
        public void AssigningAuthorityMapsToItsRowAndBack()
        {
            var mapper = Mapping.Find<AssigningAuthority, DbAssigningAuthority>();

            // The assigning authority is checked with the owner key renaming, while IdentityDomain
            // below needs none.
            Mapping.AssertRoundTrip<AssigningAuthority, DbAssigningAuthority>(mapper, Mapping.Populate(new AssigningAuthority()), "SourceEntityKey=SourceKey");
        }

        [Fact]
        public void IdentityDomainMapsToItsRowAndBack()
        {
            var mapper = Mapping.Find<IdentityDomain, DbIdentityDomain>();

            Mapping.AssertRoundTrip<IdentityDomain, DbIdentityDomain>(mapper, Mapping.Populate(new IdentityDomain()));
        }

        [Fact]
        public void TemplateDefinitionMapsToItsRowAndBack()
        {
            var mapper = Mapping.Find<TemplateDefinition, DbTemplateDefinition>();

            Mapping.AssertRoundTrip<TemplateDefinition, DbTemplateDefinition>(mapper, Mapping.Populate(new TemplateDefinition()));
        }

        [Fact]
        public void CarePathwayDefinitionMapsToItsRowAndBack()
        {
            var mapper = Mapping.Find<CarePathwayDefinition, DbCarePathwayDefinition>();

            Mapping.AssertRoundTrip<CarePathwayDefinition, DbCarePathwayDefinition>(mapper, Mapping.Populate(new CarePathwayDefinition()));
        }
        [Fact]
        public void ExtensionTypeStoresItsHandlerByAssemblyQualifiedNameAndLoadsItBack()
        {
            var mapper = Mapping.Find<ExtensionType, DbExtensionType>();
            var extensionType = Mapping.Populate(new ExtensionType());

            // The handler is left out of the generic comparison because the row holds it as a
            // string. The returned row is checked below.
            DbExtensionType row = Mapping.AssertRoundTrip<ExtensionType, DbExtensionType>(mapper, extensionType, "~ExtensionHandler");
            // The expected value shows that the sample's handler is the Mapping test class. The
            // row stores that type's full assembly-qualified name, not its short name.
            Assert.Equal(typeof(Mapping).AssemblyQualifiedName, row.ExtensionHandler);
        }

        [Fact]
        public void ExtensionTypeGivesNoHandlerForANameThatCannotBeLoaded()
        {
            var mapper = Mapping.Find<ExtensionType, DbExtensionType>();

            // A name that cannot be resolved to a type gives a null handler instead of an
            // exception, so a row with an unloadable handler name can still be read.
            Assert.Null(mapper.MapToSource(new DbExtensionType { ExtensionHandler = "No.Such.Handler, No.Such.Assembly" }).ExtensionHandler);
        }
    }
}
