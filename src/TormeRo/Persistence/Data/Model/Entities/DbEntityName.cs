using System;

namespace TormeRo.Persistence.Data.Model.Entities
{
    /// <summary>
    /// The database row of an entity name.
    /// </summary>
    public class DbEntityName : DbVersionedAssociation
    {
        public Guid UseConceptKey { get; set; }

        public String ExternalKey { get; set; }
    }
}
