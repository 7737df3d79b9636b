/*
 * Describes a care pathway with text fields, an integer enrollment mode and an optional template
 * key, and keeps its eligibility criteria as one unparsed string.
 */
using System;

namespace TormeRo.Core.Model.Acts
{
    /// <summary>
    /// Represents a care pathway definition.
    /// </summary>
    public class CarePathwayDefinition : NonVersionedEntityData
    {
        public String Mnemonic { get; set; }

        public String Name { get; set; }

        public String Description { get; set; }

        public int EnrollmentMode { get; set; }

        public String EligibilityCriteria { get; set; }

        public Guid? TemplateKey { get; set; }
    }
}
