/*
 * Checks the entity, role and entity component mappers by round-tripping samples through every row
 * level each one touches. It also pins down how person date precisions are stored as letter codes.
 * Person, Patient, Provider and UserEntity also map to the DbPerson row, and Material subtypes to
 * DbMaterial, each through the same mapper as its own row. Precisions is the precision-to-code
 * table, which the date observation test uses as well. AssertPrecision and AssertNoPrecision run
 * the codes against each person type, and PersonMapper reaches that type's DbPerson mapping.
 */
using TormeRo.Core.Model.DataTypes;
using TormeRo.Core.Model.Entities;
using TormeRo.Core.Model.Map.Builder;
using TormeRo.Core.Model.Roles;
using TormeRo.Persistence.Data.Model.DataType;
using TormeRo.Persistence.Data.Model.Entities;
using TormeRo.Persistence.Data.Model.Extensibility;
using TormeRo.Persistence.Data.Model.Roles;

namespace TormeRo.Persistence.Data.Tests
{
    public class EntityMapperTests
    {
        [Fact]
        public void EntityMapsToItsRowAndBack()
        {
            var mapper = Mapping.Find<Entity, DbEntityVersion>();
            var entity = Mapping.Populate(new Entity());

            // Entities are versioned like acts, so the entity version row needs the same two
            // renamings.
            Mapping.AssertRoundTrip<Entity, DbEntityVersion>(mapper, entity, "VersionSequence=VersionSequenceId", "PreviousVersionKey=ReplacesVersionKey");
        }

        [Fact]
        public void PersonMapsToItsRows()
        {
            var mapper = Mapping.Find<Person, DbPerson>();
            var person = Mapping.Populate(new Person());

            // Both precisions are excluded because the row stores them as letter codes.
            // EveryPersonMapperStoresEachPrecisionAsItsCodeAndBack covers them.
            Mapping.AssertRoundTrip<Person, DbPerson>(mapper, person, "VersionKey=ParentKey", "~DateOfBirthPrecision", "~DeceasedDatePrecision");
            Mapping.AssertRoundTrip<Person, DbEntityVersion>(mapper, person, "VersionSequence=VersionSequenceId", "PreviousVersionKey=ReplacesVersionKey");
        }

        [Fact]
        public void PatientMapsToItsRows()
        {
            var mapper = Mapping.Find<Patient, DbPatient>();
            var patient = Mapping.Populate(new Patient());

            // A patient is checked at three levels: its own row, the entity version row and the
            // person row. The person level carries the same precision exclusions as the plain
            // person test.
            Mapping.AssertRoundTrip<Patient, DbPatient>(mapper, patient, "VersionKey=ParentKey");
            Mapping.AssertRoundTrip<Patient, DbEntityVersion>(mapper, patient, "VersionSequence=VersionSequenceId", "PreviousVersionKey=ReplacesVersionKey");
            Mapping.AssertRoundTrip<Patient, DbPerson>(mapper, patient, "VersionKey=ParentKey", "~DateOfBirthPrecision", "~DeceasedDatePrecision");
        }

        [Fact]
        public void ProviderMapsToItsRows()
        {
            var mapper = Mapping.Find<Provider, DbProvider>();
            var provider = Mapping.Populate(new Provider());

            // Providers are checked as persons too, with the same three levels as patients.
            Mapping.AssertRoundTrip<Provider, DbProvider>(mapper, provider, "VersionKey=ParentKey");
            Mapping.AssertRoundTrip<Provider, DbEntityVersion>(mapper, provider, "VersionSequence=VersionSequenceId", "PreviousVersionKey=ReplacesVersionKey");
            Mapping.AssertRoundTrip<Provider, DbPerson>(mapper, provider, "VersionKey=ParentKey", "~DateOfBirthPrecision", "~DeceasedDatePrecision");
        }

        [Fact]
        public void UserEntityMapsToItsRows()
        {
            var mapper = Mapping.Find<UserEntity, DbUserEntity>();
            var userEntity = Mapping.Populate(new UserEntity());

            // The user entity is also a person here, so it gets the person row check and the
            // precision exclusions.
            Mapping.AssertRoundTrip<UserEntity, DbUserEntity>(mapper, userEntity, "VersionKey=ParentKey");
            Mapping.AssertRoundTrip<UserEntity, DbEntityVersion>(mapper, userEntity, "VersionSequence=VersionSequenceId", "PreviousVersionKey=ReplacesVersionKey");
            Mapping.AssertRoundTrip<UserEntity, DbPerson>(mapper, userEntity, "VersionKey=ParentKey", "~DateOfBirthPrecision", "~DeceasedDatePrecision");
        }

        [Fact]
        public void OrganizationMapsToItsRows()
        {
            var mapper = Mapping.Find<Organization, DbOrganization>();
            var organization = Mapping.Populate(new Organization());

            // Organizations, places, devices, applications and non-person living subjects map to
            // their own row and the version row only, with no person row level.
            Mapping.AssertRoundTrip<Organization, DbOrganization>(mapper, organization, "VersionKey=ParentKey");
            Mapping.AssertRoundTrip<Organization, DbEntityVersion>(mapper, organization, "VersionSequence=VersionSequenceId", "PreviousVersionKey=ReplacesVersionKey");
        }

        [Fact]
        public void PlaceMapsToItsRows()
        {
            var mapper = Mapping.Find<Place, DbPlace>();
            var place = Mapping.Populate(new Place());

            Mapping.AssertRoundTrip<Place, DbPlace>(mapper, place, "VersionKey=ParentKey");
            Mapping.AssertRoundTrip<Place, DbEntityVersion>(mapper, place, "VersionSequence=VersionSequenceId", "PreviousVersionKey=ReplacesVersionKey");
        }

        [Fact]
        public void DeviceEntityMapsToItsRows()
        {
            var mapper = Mapping.Find<DeviceEntity, DbDeviceEntity>();
            var deviceEntity = Mapping.Populate(new DeviceEntity());

            Mapping.AssertRoundTrip<DeviceEntity, DbDeviceEntity>(mapper, deviceEntity, "VersionKey=ParentKey");
            Mapping.AssertRoundTrip<DeviceEntity, DbEntityVersion>(mapper, deviceEntity, "VersionSequence=VersionSequenceId", "PreviousVersionKey=ReplacesVersionKey");
        }

        [Fact]
        public void ApplicationEntityMapsToItsRows()
        {
            var mapper = Mapping.Find<ApplicationEntity, DbApplicationEntity>();
            var applicationEntity = Mapping.Populate(new ApplicationEntity());

            Mapping.AssertRoundTrip<ApplicationEntity, DbApplicationEntity>(mapper, applicationEntity, "VersionKey=ParentKey");
            Mapping.AssertRoundTrip<ApplicationEntity, DbEntityVersion>(mapper, applicationEntity, "VersionSequence=VersionSequenceId", "PreviousVersionKey=ReplacesVersionKey");
        }

        [Fact]
        public void NonPersonLivingSubjectMapsToItsRows()
        {
            var mapper = Mapping.Find<NonPersonLivingSubject, DbNonPersonLivingSubject>();
            var nonPersonLivingSubject = Mapping.Populate(new NonPersonLivingSubject());

            Mapping.AssertRoundTrip<NonPersonLivingSubject, DbNonPersonLivingSubject>(mapper, nonPersonLivingSubject, "VersionKey=ParentKey");
            Mapping.AssertRoundTrip<NonPersonLivingSubject, DbEntityVersion>(mapper, nonPersonLivingSubject, "VersionSequence=VersionSequenceId", "PreviousVersionKey=ReplacesVersionKey");
        }

        [Fact]
        public void MaterialMapsToItsRows()
        {
            var mapper = Mapping.Find<Material, DbMaterial>();
            var material = Mapping.Populate(new Material());

            Mapping.AssertRoundTrip<Material, DbMaterial>(mapper, material, "VersionKey=ParentKey");
            Mapping.AssertRoundTrip<Material, DbEntityVersion>(mapper, material, "VersionSequence=VersionSequenceId", "PreviousVersionKey=ReplacesVersionKey");
        }

        [Fact]
        public void ManufacturedMaterialMapsToItsRows()
        {
            var mapper = Mapping.Find<ManufacturedMaterial, DbManufacturedMaterial>();
            var manufacturedMaterial = Mapping.Populate(new ManufacturedMaterial());

            Mapping.AssertRoundTrip<ManufacturedMaterial, DbManufacturedMaterial>(mapper, manufacturedMaterial, "VersionKey=ParentKey");
            Mapping.AssertRoundTrip<ManufacturedMaterial, DbEntityVersion>(mapper, manufacturedMaterial, "VersionSequence=VersionSequenceId", "PreviousVersionKey=ReplacesVersionKey");
            // A manufactured material also maps to the material row, and keeps its version key
            // there as ParentKey, just as in its own row.
            Mapping.AssertRoundTrip<ManufacturedMaterial, DbMaterial>(mapper, manufacturedMaterial, "VersionKey=ParentKey");
        }

        [Fact]
        public void ContainerMapsToItsRows()
        {
            var mapper = Mapping.Find<Container, DbContainer>();
            var container = Mapping.Populate(new Container());

            Mapping.AssertRoundTrip<Container, DbContainer>(mapper, container, "VersionKey=ParentKey");
            Mapping.AssertRoundTrip<Container, DbEntityVersion>(mapper, container, "VersionSequence=VersionSequenceId", "PreviousVersionKey=ReplacesVersionKey");
            // Containers are checked against the material row as well, like manufactured
            // materials.
            Mapping.AssertRoundTrip<Container, DbMaterial>(mapper, container, "VersionKey=ParentKey");
        }

        [Fact]
        public void PersonLanguageCommunicationMapsToItsRowAndBack()
        {
            var mapper = Mapping.Find<PersonLanguageCommunication, DbPersonLanguageCommunication>();
            var personLanguageCommunication = Mapping.Populate(new PersonLanguageCommunication());

            // Entity components and associations from here on store their owning entity's key in
            // SourceKey.
            Mapping.AssertRoundTrip<PersonLanguageCommunication, DbPersonLanguageCommunication>(mapper, personLanguageCommunication, "SourceEntityKey=SourceKey");
        }

        [Fact]
        public void PlaceServiceMapsToItsRowAndBack()
        {
            var mapper = Mapping.Find<PlaceService, DbPlaceService>();
            var placeService = Mapping.Populate(new PlaceService());

            Mapping.AssertRoundTrip<PlaceService, DbPlaceService>(mapper, placeService, "SourceEntityKey=SourceKey");
        }

        [Fact]
        public void EntityAddressMapsToItsRowAndBack()
        {
            var mapper = Mapping.Find<EntityAddress, DbEntityAddress>();
            var entityAddress = Mapping.Populate(new EntityAddress());

            // The address use is stored in the row's UseConceptKey column.
            Mapping.AssertRoundTrip<EntityAddress, DbEntityAddress>(mapper, entityAddress, "SourceEntityKey=SourceKey", "AddressUseKey=UseConceptKey");
        }

        [Fact]
        public void EntityAddressComponentMapsToItsRowAndBack()
        {
            var mapper = Mapping.Find<EntityAddressComponent, DbEntityAddressComponent>();
            var entityAddressComponent = Mapping.Populate(new EntityAddressComponent());

            Mapping.AssertRoundTrip<EntityAddressComponent, DbEntityAddressComponent>(mapper, entityAddressComponent, "SourceEntityKey=SourceKey");
        }

        [Fact]
        public void EntityNameMapsToItsRowAndBack()
        {
            var mapper = Mapping.Find<EntityName, DbEntityName>();
            var entityName = Mapping.Populate(new EntityName());

            // Names store their use in UseConceptKey, the same column that addresses use.
            Mapping.AssertRoundTrip<EntityName, DbEntityName>(mapper, entityName, "SourceEntityKey=SourceKey", "NameUseKey=UseConceptKey");
        }

        [Fact]
        public void EntityNameComponentMapsToItsRowAndBack()
        {
            var mapper = Mapping.Find<EntityNameComponent, DbEntityNameComponent>();
            var entityNameComponent = Mapping.Populate(new EntityNameComponent());

            Mapping.AssertRoundTrip<EntityNameComponent, DbEntityNameComponent>(mapper, entityNameComponent, "SourceEntityKey=SourceKey");
        }

        [Fact]
        public void EntityTelecomAddressMapsToItsRowAndBack()
        {
            var mapper = Mapping.Find<EntityTelecomAddress, DbTelecomAddress>();
            var entityTelecomAddress = Mapping.Populate(new EntityTelecomAddress());

            // Telecom addresses store their use under TelecomUseKey, unlike postal addresses and
            // names, which use UseConceptKey.
            Mapping.AssertRoundTrip<EntityTelecomAddress, DbTelecomAddress>(mapper, entityTelecomAddress, "SourceEntityKey=SourceKey", "AddressUseKey=TelecomUseKey");
        }

        [Fact]
        public void EntityTagMapsToItsRowAndBack()
        {
            var mapper = Mapping.Find<EntityTag, DbEntityTag>();
            var entityTag = Mapping.Populate(new EntityTag());

            Mapping.AssertRoundTrip<EntityTag, DbEntityTag>(mapper, entityTag, "SourceEntityKey=SourceKey");
        }

        [Fact]
        public void EntityNoteMapsToItsRowAndBack()
        {
            var mapper = Mapping.Find<EntityNote, DbEntityNote>();
            var entityNote = Mapping.Populate(new EntityNote());

            Mapping.AssertRoundTrip<EntityNote, DbEntityNote>(mapper, entityNote, "SourceEntityKey=SourceKey");
        }

        [Fact]
        public void EntityExtensionMapsToItsRowAndBack()
        {
            var mapper = Mapping.Find<EntityExtension, DbEntityExtension>();
            var entityExtension = Mapping.Populate(new EntityExtension());

            // The extension value is compared with the row's Value column, as for act and concept
            // extensions.
            Mapping.AssertRoundTrip<EntityExtension, DbEntityExtension>(mapper, entityExtension, "SourceEntityKey=SourceKey", "ExtensionValueData=Value");
        }

        [Fact]
        public void EntityRelationshipMapsToItsRowAndBack()
        {
            var mapper = Mapping.Find<EntityRelationship, DbEntityRelationship>();
            var entityRelationship = Mapping.Populate(new EntityRelationship());

            // The related entity, the model's TargetEntityKey, is stored in the generic TargetKey
            // column.
            Mapping.AssertRoundTrip<EntityRelationship, DbEntityRelationship>(mapper, entityRelationship, "SourceEntityKey=SourceKey", "TargetEntityKey=TargetKey");
        }

        [Fact]
        public void GeoTagMapsToItsRowAndBack()
        {
            var mapper = Mapping.Find<GeoTag, DbGeoTag>();
            var geoTag = Mapping.Populate(new GeoTag());

            // The geotag has no owner key and needs no renamed properties.
            Mapping.AssertRoundTrip<GeoTag, DbGeoTag>(mapper, geoTag);
        }
        [Fact]
        public void EntityIdentifierMapsToItsRowAndBack()
        {
            var mapper = Mapping.Find<EntityIdentifier, DbEntityIdentifier>();
            var identifier = Mapping.Populate(new EntityIdentifier());

            // Same treatment as act identifiers: the type key is renamed to TypeKey and both dates
            // are checked by hand below.
            DbEntityIdentifier row = Mapping.AssertRoundTrip<EntityIdentifier, DbEntityIdentifier>(mapper, identifier,
                "SourceEntityKey=SourceKey", "IdentifierTypeKey=TypeKey", "~IssueDate", "~ExpiryDate");
            // The row holds the UTC DateTime of each model date. For example, 23:30 at -05:00 on
            // one day is stored as 04:30 the next day. Both dates must be set by Populate, or
            // .Value throws.
            Assert.Equal(identifier.IssueDate.Value.UtcDateTime, row.IssueDate);
            Assert.Equal(identifier.ExpiryDate.Value.UtcDateTime, row.ExpiryDate);
        }

        /// <summary>
        /// Each pair is a precision and the one-letter code its row stores. Minute "M" and Month
        /// "m" differ only in case. The property builds new data on every access, so no test can
        /// change what another test receives.
        /// </summary>
        public static TheoryData<DatePrecision, string> Precisions => new TheoryData<DatePrecision, string>
        {
            { DatePrecision.Second, "S" }, { DatePrecision.Minute, "M" }, { DatePrecision.Hour, "H" },
            { DatePrecision.Day, "D" }, { DatePrecision.Month, "m" }, { DatePrecision.Year, "Y" }, { DatePrecision.Full, "F" }
        };

        /// <summary>
        /// Runs seven times, once per pair, and each run checks all four person types.
        /// </summary>
        [Theory]
        [MemberData(nameof(Precisions))]
        public void EveryPersonMapperStoresEachPrecisionAsItsCodeAndBack(DatePrecision precision, string code)
        {
            // Each person type has its own mapper, so each one is checked separately against the
            // same code.
            AssertPrecision<Person>(precision, code);
            AssertPrecision<Patient>(precision, code);
            AssertPrecision<Provider>(precision, code);
            AssertPrecision<UserEntity>(precision, code);
        }

        [Fact]
        public void AnUnknownOrMissingCodeLeavesThePrecisionUnset()
        {
            // Runs once, with no data: the unknown and missing code cases are fixed inside
            // AssertNoPrecision.
            AssertNoPrecision<Person>();
            AssertNoPrecision<Patient>();
            AssertNoPrecision<Provider>();
            AssertNoPrecision<UserEntity>();
        }

        /// <summary>
        /// The new() constraint lets the model be built with an initializer, and Person as the
        /// constraint makes both precision properties available on every T.
        /// </summary>
        private static void AssertPrecision<T>(DatePrecision precision, string code) where T : Person, new()
        {
            var mapper = PersonMapper<T>();

            // Both precisions are set to the same value, so one round trip checks both columns.
            DbPerson row = mapper.MapToTarget(new T { DateOfBirthPrecision = precision, DeceasedDatePrecision = precision });
            T back = mapper.MapToSource(row);

            // The row side is checked against the letter code and the model side against the
            // original precision. Together they show the mapping works in both directions.
            Assert.Equal(code, row.DateOfBirthPrecision);
            Assert.Equal(code, row.DeceasedDatePrecision);
            Assert.Equal(precision, back.DateOfBirthPrecision);
            Assert.Equal(precision, back.DeceasedDatePrecision);
        }

        private static void AssertNoPrecision<T>() where T : Person, new()
        {
            // The two columns cover both failing inputs at once: "d" is not a code (Day is "D"),
            // and null is a missing code. Both must read back as a null precision.
            T back = PersonMapper<T>().MapToSource(new DbPerson { DateOfBirthPrecision = "d", DeceasedDatePrecision = null });

            Assert.Null(back.DateOfBirthPrecision);
            Assert.Null(back.DeceasedDatePrecision);
        }

        // Each person mapper reports its own row; its DbPerson mapping is reached through the interface.
        private static IModelMapper<T, DbPerson> PersonMapper<T>()
        {
            // Chooses the row type that GetModelMapper is looked up by: Person gives DbPerson,
            // Patient gives DbPatient and Provider gives DbProvider. Any other T falls through to
            // DbUserEntity, so a further person type added to these tests would be looked up
            // against the user entity row.
            Type row = typeof(T) == typeof(Person) ? typeof(DbPerson) : typeof(T) == typeof(Patient) ? typeof(DbPatient)
                : typeof(T) == typeof(Provider) ? typeof(DbProvider) : typeof(DbUserEntity);
            // IsAssignableFrom fails the test when the mapper found for T and its row does not
            // also implement the DbPerson mapping for T.
            return Assert.IsAssignableFrom<IModelMapper<T, DbPerson>>(Mapping.Mapper.GetModelMapper(typeof(T), row));
        }
    }
}
