using System;

namespace TormeRo.Persistence.Data.Model.Entities
{
    /// <summary>
    /// The database row of an organization.
    /// </summary>
    public class DbOrganization : DbSubTable
    {
        public Guid IndustryConceptKey { get; set; }
    }
}
