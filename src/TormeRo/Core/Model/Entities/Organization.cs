using System;

namespace TormeRo.Core.Model.Entities
{
    /// <summary>
    /// Represents an organization.
    /// </summary>
    public class Organization : Entity
    {
        public Guid? IndustryConceptKey { get; set; }
    }
}
