using System;

namespace TormeRo.Persistence.Data.Model.Roles
{
    /// <summary>
    /// The database row of a provider.
    /// </summary>
    public class DbProvider : DbSubTable
    {
        public Guid SpecialtyKey { get; set; }
    }
}
