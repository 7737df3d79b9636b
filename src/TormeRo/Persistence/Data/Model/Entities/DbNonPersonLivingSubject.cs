using System;

namespace TormeRo.Persistence.Data.Model.Entities
{
    /// <summary>
    /// The database row of a non person living subject.
    /// </summary>
    public class DbNonPersonLivingSubject : DbSubTable
    {
        public Guid? StrainKey { get; set; }
    }
}
