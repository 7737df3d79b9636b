using System;

namespace TormeRo.Core.Model.Acts
{
    /// <summary>
    /// Represents a substance administration.
    /// </summary>
    public class SubstanceAdministration : Act
    {
        /// <summary>
        /// Stored as RouteConceptKey on the row.
        /// </summary>
        public Guid? RouteKey { get; set; }

        /// <summary>
        /// Stored as DoseUnitConceptKey on the row.
        /// </summary>
        public Guid? DoseUnitKey { get; set; }

        /// <summary>
        /// Stored as SiteConceptKey on the row.
        /// </summary>
        public Guid? SiteKey { get; set; }

        public decimal DoseQuantity { get; set; }

        public int? SequenceId { get; set; }
    }
}
