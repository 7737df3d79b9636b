using System;

namespace TormeRo.Core.Model.Acts
{
    /// <summary>
    /// Represents a care plan.
    /// </summary>
    public class CarePlan : Act
    {
        public String Title { get; set; }

        public Guid? CarePathwayKey { get; set; }
    }
}
