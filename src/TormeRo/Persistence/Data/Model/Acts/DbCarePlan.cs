using System;

namespace TormeRo.Persistence.Data.Model.Acts
{
    /// <summary>
    /// The database row of a care plan.
    /// </summary>
    public class DbCarePlan
    {
        public String Title { get; set; }

        public Guid? CarePathwayKey { get; set; }
    }
}
