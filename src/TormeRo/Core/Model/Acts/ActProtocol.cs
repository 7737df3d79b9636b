using System;

namespace TormeRo.Core.Model.Acts
{
    /// <summary>
    /// Represents an act protocol.
    /// </summary>
    public class ActProtocol : Association
    {
        public Guid? ProtocolKey { get; set; }

        /// <summary>
        /// Stored as State on the row.
        /// </summary>
        public byte[] StateData { get; set; }

        public DateTimeOffset? NotBefore { get; set; }

        public DateTimeOffset? NotAfter { get; set; }

        public int Sequence { get; set; }

        public String Version { get; set; }
    }
}
