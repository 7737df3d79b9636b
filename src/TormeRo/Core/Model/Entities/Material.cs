/*
 * An entity with an optional quantity, form concept, quantity concept and expiry date, where
 * IsAdministrable is not nullable and so reads as false unless it is set.
 */
using System;

namespace TormeRo.Core.Model.Entities
{
    /// <summary>
    /// Represents a material.
    /// </summary>
    public class Material : Entity
    {
        public decimal? Quantity { get; set; }

        public Guid? FormConceptKey { get; set; }

        public Guid? QuantityConceptKey { get; set; }

        public DateTime? ExpiryDate { get; set; }

        public bool IsAdministrable { get; set; }
    }
}
