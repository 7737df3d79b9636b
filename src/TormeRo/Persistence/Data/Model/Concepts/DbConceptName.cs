using System;

namespace TormeRo.Persistence.Data.Model.Concepts
{
    /// <summary>
    /// The database row of a concept name.
    /// </summary>
    public class DbConceptName : DbVersionedAssociation
    {
        public String Language { get; set; }

        public String Name { get; set; }
    }
}
