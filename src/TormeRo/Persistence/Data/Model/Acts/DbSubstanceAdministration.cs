using System;

namespace TormeRo.Persistence.Data.Model.Acts
{
    /// <summary>
    /// The database row of a substance administration.
    /// </summary>
    public class DbSubstanceAdministration : DbSubTable
    {
        public Guid RouteConceptKey { get; set; }

        public Guid DoseUnitConceptKey { get; set; }

        public Guid SiteConceptKey { get; set; }

        public decimal? DoseQuantity { get; set; }

        public int? SequenceId { get; set; }
    }
}
