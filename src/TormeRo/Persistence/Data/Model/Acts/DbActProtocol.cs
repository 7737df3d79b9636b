using System;

namespace TormeRo.Persistence.Data.Model.Acts
{
    /// <summary>
    /// The database row of an act protocol.
    /// </summary>
    public class DbActProtocol : DbAssociation
    {
        public Guid ProtocolKey { get; set; }

        /// <summary>
        /// Mapped from StateData on the model.
        /// </summary>
        public byte[] State { get; set; }

        public DateTimeOffset? NotBefore { get; set; }

        public DateTimeOffset? NotAfter { get; set; }

        public int Sequence { get; set; }

        public String Version { get; set; }
    }
}
