using System;

namespace TormeRo.Persistence.Data.Model.Acts
{
    /// <summary>
    /// The database row of an observation.
    /// </summary>
    public class DbObservation : DbSubTable
    {
        public Guid InterpretationConceptKey { get; set; }

        public String ValueType { get; set; }
    }
}
