using System;

namespace TormeRo.Persistence.Data.Model.Acts
{
    /// <summary>
    /// The database row of a procedure.
    /// </summary>
    public class DbProcedure : DbSubTable
    {
        public Guid? MethodConceptKey { get; set; }

        public Guid? ApproachSiteConceptKey { get; set; }

        public Guid? TargetSiteConceptKey { get; set; }
    }
}
