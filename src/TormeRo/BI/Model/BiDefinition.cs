using System;

namespace TormeRo.BI.Model
{
    /// <summary>
    /// Represents a bi definition.
    /// </summary>
    public class BiDefinition
    {
        public String Id { get; set; }

        public String Name { get; set; }

        public String Status { get; set; }
    }
}
