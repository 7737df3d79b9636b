using System;

namespace TormeRo.Core.Model.Acts
{
    /// <summary>
    /// Represents a procedure.
    /// </summary>
    public class Procedure : Act
    {
        /// <summary>
        /// Stored as MethodConceptKey on the row.
        /// </summary>
        public Guid? MethodKey { get; set; }

        /// <summary>
        /// Stored as ApproachSiteConceptKey on the row.
        /// </summary>
        public Guid? ApproachSiteKey { get; set; }

        /// <summary>
        /// Stored as TargetSiteConceptKey on the row.
        /// </summary>
        public Guid? TargetSiteKey { get; set; }
    }
}
