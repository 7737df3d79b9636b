using System;

namespace TormeRo.Persistence.Data.Model.Acts
{
    /// <summary>
    /// The database row of a care pathway definition.
    /// </summary>
    public class DbCarePathwayDefinition : DbNonVersionedBaseData
    {
        public String Mnemonic { get; set; }

        public String Name { get; set; }

        public String Description { get; set; }

        public int EnrollmentMode { get; set; }

        public String EligibilityCriteria { get; set; }

        public Guid? TemplateKey { get; set; }
    }
}
