/*
 * Checks that the mapper for each act model type carries a sample to its database row and back.
 * Subtypes are also checked against the shared act version row, and observations against the
 * observation row as well. Each test gets a mapper from Mapping.Find, makes a sample with
 * Mapping.Populate and passes both to Mapping.AssertRoundTrip. An "A=B" string there pairs model
 * property A with row property B where the names differ. A "~" entry leaves a property to a check
 * done by hand, such as identifier dates in UTC or date precisions stored as letter codes. The
 * last tests cover unknown precision codes and the empty keys given for unset fields.
 */
using TormeRo.Core.Model.Acts;
using TormeRo.Core.Model.DataTypes;
using TormeRo.Persistence.Data.Model.Acts;
using TormeRo.Persistence.Data.Model.DataType;
using TormeRo.Persistence.Data.Model.Extensibility;

namespace TormeRo.Persistence.Data.Tests
{
    /// <summary>
    /// The tests share no state: each one looks up its own mapper and makes its own sample.
    /// </summary>
    public class ActMapperTests
    {
        [Fact]
        public void ActMapsToItsRowAndBack()
        {
            // The plain act maps straight to the act version row, so the two renamings below are
            // all it needs: the model's VersionSequence and PreviousVersionKey are compared with
            // the row's VersionSequenceId and ReplacesVersionKey.
            var mapper = Mapping.Find<Act, DbActVersion>();
            var act = Mapping.Populate(new Act());

            Mapping.AssertRoundTrip<Act, DbActVersion>(mapper, act, "VersionSequence=VersionSequenceId", "PreviousVersionKey=ReplacesVersionKey");
        }

        [Fact]
        public void ControlActMapsToItsRows()
        {
            // One mapper object serves ControlAct for its own row and for the act version row, so
            // both round trips below use the same mapper.
            var mapper = Mapping.Find<ControlAct, DbControlAct>();
            var controlAct = Mapping.Populate(new ControlAct());

            Mapping.AssertRoundTrip<ControlAct, DbControlAct>(mapper, controlAct);
            // Every act subtype stores its versioning in the act version row, so this check
            // repeats the two renamings from the plain act test.
            Mapping.AssertRoundTrip<ControlAct, DbActVersion>(mapper, controlAct, "VersionSequence=VersionSequenceId", "PreviousVersionKey=ReplacesVersionKey");
        }

        [Fact]
        public void CarePlanMapsToItsRows()
        {
            var mapper = Mapping.Find<CarePlan, DbCarePlan>();
            var carePlan = Mapping.Populate(new CarePlan());

            // No pairs are passed here, so the care plan row needs no renamed properties for the
            // comparison.
            Mapping.AssertRoundTrip<CarePlan, DbCarePlan>(mapper, carePlan);
            Mapping.AssertRoundTrip<CarePlan, DbActVersion>(mapper, carePlan, "VersionSequence=VersionSequenceId", "PreviousVersionKey=ReplacesVersionKey");
        }

        [Fact]
        public void NarrativeMapsToItsRows()
        {
            var mapper = Mapping.Find<Narrative, DbNarrative>();
            var narrative = Mapping.Populate(new Narrative());

            // The narrative's own row holds the model's VersionKey in its ParentKey column. The
            // same renaming recurs for every act subtype row below.
            Mapping.AssertRoundTrip<Narrative, DbNarrative>(mapper, narrative, "VersionKey=ParentKey");
            Mapping.AssertRoundTrip<Narrative, DbActVersion>(mapper, narrative, "VersionSequence=VersionSequenceId", "PreviousVersionKey=ReplacesVersionKey");
        }

        [Fact]
        public void PatientEncounterMapsToItsRows()
        {
            var mapper = Mapping.Find<PatientEncounter, DbPatientEncounter>();
            var patientEncounter = Mapping.Populate(new PatientEncounter());

            Mapping.AssertRoundTrip<PatientEncounter, DbPatientEncounter>(mapper, patientEncounter, "VersionKey=ParentKey");
            Mapping.AssertRoundTrip<PatientEncounter, DbActVersion>(mapper, patientEncounter, "VersionSequence=VersionSequenceId", "PreviousVersionKey=ReplacesVersionKey");
        }

        [Fact]
        public void ProcedureMapsToItsRows()
        {
            var mapper = Mapping.Find<Procedure, DbProcedure>();
            var procedure = Mapping.Populate(new Procedure());

            // Besides the version link, the procedure row adds Concept to the names of its three
            // site and method keys. For example, the model's MethodKey is compared with the row's
            // MethodConceptKey.
            Mapping.AssertRoundTrip<Procedure, DbProcedure>(mapper, procedure, "VersionKey=ParentKey", "MethodKey=MethodConceptKey", "ApproachSiteKey=ApproachSiteConceptKey", "TargetSiteKey=TargetSiteConceptKey");
            Mapping.AssertRoundTrip<Procedure, DbActVersion>(mapper, procedure, "VersionSequence=VersionSequenceId", "PreviousVersionKey=ReplacesVersionKey");
        }

        [Fact]
        public void SubstanceAdministrationMapsToItsRows()
        {
            var mapper = Mapping.Find<SubstanceAdministration, DbSubstanceAdministration>();
            var substanceAdministration = Mapping.Populate(new SubstanceAdministration());

            // Route, dose unit and site keys are stored under Concept-suffixed column names, just
            // as the procedure keys are.
            Mapping.AssertRoundTrip<SubstanceAdministration, DbSubstanceAdministration>(mapper, substanceAdministration, "VersionKey=ParentKey", "RouteKey=RouteConceptKey", "DoseUnitKey=DoseUnitConceptKey", "SiteKey=SiteConceptKey");
            Mapping.AssertRoundTrip<SubstanceAdministration, DbActVersion>(mapper, substanceAdministration, "VersionSequence=VersionSequenceId", "PreviousVersionKey=ReplacesVersionKey");
        }

        [Fact]
        public void ObservationMapsToItsRows()
        {
            var mapper = Mapping.Find<Observation, DbObservation>();
            var observation = Mapping.Populate(new Observation());

            // The observation row is a subtype row like the others, so it needs the same
            // VersionKey to ParentKey pairing.
            Mapping.AssertRoundTrip<Observation, DbObservation>(mapper, observation, "VersionKey=ParentKey");
            Mapping.AssertRoundTrip<Observation, DbActVersion>(mapper, observation, "VersionSequence=VersionSequenceId", "PreviousVersionKey=ReplacesVersionKey");
        }

        [Fact]
        public void BooleanObservationMapsToItsRows()
        {
            var mapper = Mapping.Find<BooleanObservation, DbBooleanObservation>();
            var booleanObservation = Mapping.Populate(new BooleanObservation());

            // Observation subtypes map at three levels: their own row, the act version row and the
            // shared observation row. The same mapper is checked at each level.
            Mapping.AssertRoundTrip<BooleanObservation, DbBooleanObservation>(mapper, booleanObservation, "VersionKey=ParentKey");
            Mapping.AssertRoundTrip<BooleanObservation, DbActVersion>(mapper, booleanObservation, "VersionSequence=VersionSequenceId", "PreviousVersionKey=ReplacesVersionKey");
            Mapping.AssertRoundTrip<BooleanObservation, DbObservation>(mapper, booleanObservation, "VersionKey=ParentKey");
        }

        [Fact]
        public void CodedObservationMapsToItsRows()
        {
            var mapper = Mapping.Find<CodedObservation, DbCodedObservation>();
            var codedObservation = Mapping.Populate(new CodedObservation());

            // A coded observation keeps its concept key in the row's Value column, not under a key
            // name.
            Mapping.AssertRoundTrip<CodedObservation, DbCodedObservation>(mapper, codedObservation, "VersionKey=ParentKey", "ValueKey=Value");
            Mapping.AssertRoundTrip<CodedObservation, DbActVersion>(mapper, codedObservation, "VersionSequence=VersionSequenceId", "PreviousVersionKey=ReplacesVersionKey");
            Mapping.AssertRoundTrip<CodedObservation, DbObservation>(mapper, codedObservation, "VersionKey=ParentKey");
        }

        [Fact]
        public void DateObservationMapsToItsRows()
        {
            var mapper = Mapping.Find<DateObservation, DbDateObservation>();
            var dateObservation = Mapping.Populate(new DateObservation());

            // The precision is excluded because the row holds it as a letter code.
            // DateObservationStoresEachPrecisionAsItsCodeAndBack checks that code for every
            // precision value.
            Mapping.AssertRoundTrip<DateObservation, DbDateObservation>(mapper, dateObservation, "VersionKey=ParentKey", "~ValuePrecision");
            Mapping.AssertRoundTrip<DateObservation, DbActVersion>(mapper, dateObservation, "VersionSequence=VersionSequenceId", "PreviousVersionKey=ReplacesVersionKey");
            Mapping.AssertRoundTrip<DateObservation, DbObservation>(mapper, dateObservation, "VersionKey=ParentKey");
        }

        [Fact]
        public void NumericObservationMapsToItsRows()
        {
            var mapper = Mapping.Find<NumericObservation, DbNumericObservation>();
            var numericObservation = Mapping.Populate(new NumericObservation());

            Mapping.AssertRoundTrip<NumericObservation, DbNumericObservation>(mapper, numericObservation, "VersionKey=ParentKey");
            Mapping.AssertRoundTrip<NumericObservation, DbActVersion>(mapper, numericObservation, "VersionSequence=VersionSequenceId", "PreviousVersionKey=ReplacesVersionKey");
            Mapping.AssertRoundTrip<NumericObservation, DbObservation>(mapper, numericObservation, "VersionKey=ParentKey");
        }

        [Fact]
        public void QuantityObservationMapsToItsRows()
        {
            var mapper = Mapping.Find<QuantityObservation, DbQuantityObservation>();
            var quantityObservation = Mapping.Populate(new QuantityObservation());

            Mapping.AssertRoundTrip<QuantityObservation, DbQuantityObservation>(mapper, quantityObservation, "VersionKey=ParentKey");
            Mapping.AssertRoundTrip<QuantityObservation, DbActVersion>(mapper, quantityObservation, "VersionSequence=VersionSequenceId", "PreviousVersionKey=ReplacesVersionKey");
            Mapping.AssertRoundTrip<QuantityObservation, DbObservation>(mapper, quantityObservation, "VersionKey=ParentKey");
        }

        [Fact]
        public void TextObservationMapsToItsRows()
        {
            var mapper = Mapping.Find<TextObservation, DbTextObservation>();
            var textObservation = Mapping.Populate(new TextObservation());

            Mapping.AssertRoundTrip<TextObservation, DbTextObservation>(mapper, textObservation, "VersionKey=ParentKey");
            Mapping.AssertRoundTrip<TextObservation, DbActVersion>(mapper, textObservation, "VersionSequence=VersionSequenceId", "PreviousVersionKey=ReplacesVersionKey");
            Mapping.AssertRoundTrip<TextObservation, DbObservation>(mapper, textObservation, "VersionKey=ParentKey");
        }

        [Fact]
        public void UriObservationMapsToItsRows()
        {
            var mapper = Mapping.Find<UriObservation, DbUriObservation>();
            var uriObservation = Mapping.Populate(new UriObservation());

            Mapping.AssertRoundTrip<UriObservation, DbUriObservation>(mapper, uriObservation, "VersionKey=ParentKey");
            Mapping.AssertRoundTrip<UriObservation, DbActVersion>(mapper, uriObservation, "VersionSequence=VersionSequenceId", "PreviousVersionKey=ReplacesVersionKey");
            Mapping.AssertRoundTrip<UriObservation, DbObservation>(mapper, uriObservation, "VersionKey=ParentKey");
        }

        [Fact]
        public void ProtocolMapsToItsRowAndBack()
        {
            var mapper = Mapping.Find<Protocol, DbProtocol>();
            var protocol = Mapping.Populate(new Protocol());

            // The protocol is checked only against its own row, with no version row and no renamed
            // properties.
            Mapping.AssertRoundTrip<Protocol, DbProtocol>(mapper, protocol);
        }

        [Fact]
        public void ActProtocolMapsToItsRowAndBack()
        {
            var mapper = Mapping.Find<ActProtocol, DbActProtocol>();
            var actProtocol = Mapping.Populate(new ActProtocol());

            // The model's StateData is stored in the row's State column. Like the other
            // association rows below, the owning act's key goes to SourceKey.
            Mapping.AssertRoundTrip<ActProtocol, DbActProtocol>(mapper, actProtocol, "SourceEntityKey=SourceKey", "StateData=State");
        }

        [Fact]
        public void PatientEncounterArrangementMapsToItsRowAndBack()
        {
            var mapper = Mapping.Find<PatientEncounterArrangement, DbPatientEncounterArrangement>();
            var patientEncounterArrangement = Mapping.Populate(new PatientEncounterArrangement());

            // Only the owner key is renamed for an encounter arrangement.
            Mapping.AssertRoundTrip<PatientEncounterArrangement, DbPatientEncounterArrangement>(mapper, patientEncounterArrangement, "SourceEntityKey=SourceKey");
        }

        [Fact]
        public void ActParticipationMapsToItsRowAndBack()
        {
            var mapper = Mapping.Find<ActParticipation, DbActParticipation>();
            var actParticipation = Mapping.Populate(new ActParticipation());

            // A participation keeps both ends in generic columns: the owning act in SourceKey and
            // the participating entity, the model's PlayerEntityKey, in TargetKey.
            Mapping.AssertRoundTrip<ActParticipation, DbActParticipation>(mapper, actParticipation, "SourceEntityKey=SourceKey", "PlayerEntityKey=TargetKey");
        }

        [Fact]
        public void ActRelationshipMapsToItsRowAndBack()
        {
            var mapper = Mapping.Find<ActRelationship, DbActRelationship>();
            var actRelationship = Mapping.Populate(new ActRelationship());

            // The related act, the model's TargetActKey, is stored as TargetKey.
            Mapping.AssertRoundTrip<ActRelationship, DbActRelationship>(mapper, actRelationship, "SourceEntityKey=SourceKey", "TargetActKey=TargetKey");
        }

        [Fact]
        public void ActTagMapsToItsRowAndBack()
        {
            var mapper = Mapping.Find<ActTag, DbActTag>();
            var actTag = Mapping.Populate(new ActTag());

            Mapping.AssertRoundTrip<ActTag, DbActTag>(mapper, actTag, "SourceEntityKey=SourceKey");
        }

        [Fact]
        public void ActNoteMapsToItsRowAndBack()
        {
            var mapper = Mapping.Find<ActNote, DbActNote>();
            var actNote = Mapping.Populate(new ActNote());

            Mapping.AssertRoundTrip<ActNote, DbActNote>(mapper, actNote, "SourceEntityKey=SourceKey");
        }

        [Fact]
        public void ActExtensionMapsToItsRowAndBack()
        {
            var mapper = Mapping.Find<ActExtension, DbActExtension>();
            var actExtension = Mapping.Populate(new ActExtension());

            // The extension value, the model's ExtensionValueData, is compared with the row's
            // Value column.
            Mapping.AssertRoundTrip<ActExtension, DbActExtension>(mapper, actExtension, "SourceEntityKey=SourceKey", "ExtensionValueData=Value");
        }
        [Fact]
        public void ActIdentifierMapsToItsRowAndBack()
        {
            var mapper = Mapping.Find<ActIdentifier, DbActIdentifier>();
            var identifier = Mapping.Populate(new ActIdentifier());

            // Both dates are left out of the generic comparison because the row keeps them in a
            // different form from the model. AssertRoundTrip returns the row so they can be
            // checked below.
            DbActIdentifier row = Mapping.AssertRoundTrip<ActIdentifier, DbActIdentifier>(mapper, identifier,
                "SourceEntityKey=SourceKey", "IdentifierTypeKey=TypeKey", "~IssueDate", "~ExpiryDate");
            // The row holds the UTC DateTime of each model date. For example, a sample of 10:00 at
            // +02:00 is stored as 08:00. The .Value calls throw if Populate left a date null, so
            // this check relies on the sample having both dates.
            Assert.Equal(identifier.IssueDate.Value.UtcDateTime, row.IssueDate);
            Assert.Equal(identifier.ExpiryDate.Value.UtcDateTime, row.ExpiryDate);
        }

        /// <summary>
        /// Runs once for each pair in EntityMapperTests.Precisions, so date observations and person
        /// rows are held to one shared table of codes.
        /// </summary>
        [Theory]
        [MemberData(nameof(EntityMapperTests.Precisions), MemberType = typeof(EntityMapperTests))]
        public void DateObservationStoresEachPrecisionAsItsCodeAndBack(DatePrecision precision, string code)
        {
            var mapper = Mapping.Find<DateObservation, DbDateObservation>();

            // Only the precision is set; every other property stays at its default, and the mapper
            // has to map the observation anyway.
            DbDateObservation row = mapper.MapToTarget(new DateObservation { ValuePrecision = precision });

            // For example, Month is written as "m" and read back as Month. Minute is "M", so the
            // mapper tells the two codes apart only by case.
            Assert.Equal(code, row.ValuePrecision);
            Assert.Equal(precision, mapper.MapToSource(row).ValuePrecision);
        }

        [Fact]
        public void DateObservationLeavesAnUnknownCodeUnset()
        {
            var mapper = Mapping.Find<DateObservation, DbDateObservation>();

            // "d" is not a code, because Day is the capital "D", so the precision comes back null
            // rather than raising an error. A row with no code at all behaves the same way.
            Assert.Null(mapper.MapToSource(new DbDateObservation { ValuePrecision = "d" }).ValuePrecision);
            Assert.Null(mapper.MapToSource(new DbDateObservation()).ValuePrecision);
        }

        [Fact]
        public void NarrativeGivesEmptyKeysForUnsetRequiredOnesAndKeepsOptionalOnesNull()
        {
            var mapper = Mapping.Find<Narrative, DbNarrative>();
            // The narrative mapper also implements the interface for the act version row, and that
            // interface is how the version side is mapped directly. The cast fails the test if the
            // mapper does not implement it.
            var versions = Assert.IsAssignableFrom<TormeRo.Core.Model.Map.Builder.IModelMapper<Narrative, DbActVersion>>(mapper);

            // Only the title is set, so every key on the narrative row is unset. The version row
            // is mapped from a narrative with nothing set.
            DbNarrative row = mapper.MapToTarget(new Narrative { Title = "t" });
            DbActVersion version = versions.MapToTarget(new Narrative());

            // Non-nullable row keys come out as Guid.Empty when the model gives no value, so a
            // missing required key is stored as an empty key and not as null.
            Assert.Equal(Guid.Empty, row.ParentKey);
            Assert.Equal(Guid.Empty, version.Key);
            Assert.Equal(Guid.Empty, version.VersionKey);
            Assert.Equal(Guid.Empty, version.ClassConceptKey);
            Assert.Equal(Guid.Empty, version.MoodConceptKey);
            Assert.Equal(Guid.Empty, version.StatusConceptKey);
            Assert.Equal(Guid.Empty, version.TypeConceptKey);
            Assert.Equal(Guid.Empty, version.CreatedByKey);
            // Optional keys (template, reason, geotag and obsoleted-by) stay null instead of
            // becoming Guid.Empty.
            Assert.Null(version.TemplateKey);
            Assert.Null(version.ReasonConceptKey);
            Assert.Null(version.GeoTagKey);
            Assert.Null(version.ObsoletedByKey);
            // Mapping back does not turn an empty class key into null: Guid.Empty comes through
            // unchanged.
            Assert.Equal(Guid.Empty, versions.MapToSource(version).ClassConceptKey);
        }
    }
}
