using System;

namespace TormeRo.Persistence.Data.Model.Entities
{
    /// <summary>
    /// The database row of an entity address.
    /// </summary>
    public class DbEntityAddress : DbVersionedAssociation
    {
        public Guid UseConceptKey { get; set; }

        public String ExternalKey { get; set; }
    }
}
