using System;

namespace TormeRo.Core.Model.Acts
{
    /// <summary>
    /// Represents a protocol.
    /// </summary>
    public class Protocol : BaseEntityData
    {
        public String Name { get; set; }

        public String Oid { get; set; }
    }
}
