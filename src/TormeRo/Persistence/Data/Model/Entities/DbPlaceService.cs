using System;

namespace TormeRo.Persistence.Data.Model.Entities
{
    /// <summary>
    /// The database row of a place service.
    /// </summary>
    public class DbPlaceService : DbVersionedAssociation
    {
        public String ServiceSchedule { get; set; }

        public Guid ServiceConceptKey { get; set; }

        public String ExternalKey { get; set; }
    }
}
