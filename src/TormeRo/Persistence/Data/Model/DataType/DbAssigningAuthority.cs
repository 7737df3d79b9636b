using System;

namespace TormeRo.Persistence.Data.Model.DataType
{
    /// <summary>
    /// The database row of an assigning authority.
    /// </summary>
    public class DbAssigningAuthority : DbBaseAssociation
    {
        public Guid AssigningApplicationKey { get; set; }

        public int Reliability { get; set; }
    }
}
