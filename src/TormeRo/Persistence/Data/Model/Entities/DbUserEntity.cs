using System;

namespace TormeRo.Persistence.Data.Model.Entities
{
    /// <summary>
    /// The database row of an user entity.
    /// </summary>
    public class DbUserEntity : DbSubTable
    {
        public Guid? SecurityUserKey { get; set; }
    }
}
