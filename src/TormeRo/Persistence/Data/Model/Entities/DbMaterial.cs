/*
 * Holds the material columns of a row that extends a version row, linked through the ParentKey it
 * gets from DbSubTable.
 */
using System;

namespace TormeRo.Persistence.Data.Model.Entities
{
    /// <summary>
    /// The database row of a material.
    /// </summary>
    public class DbMaterial : DbSubTable
    {
        public decimal? Quantity { get; set; }

        public Guid? FormConceptKey { get; set; }

        public Guid? QuantityConceptKey { get; set; }

        /// <summary>
        /// A plain DateTime, unlike the DateTimeOffset audit columns, so no offset is stored with
        /// it.
        /// </summary>
        public DateTime? ExpiryDate { get; set; }

        /// <summary>
        /// Not nullable, so an unset row reads as false.
        /// </summary>
        public bool IsAdministrable { get; set; }
    }
}
