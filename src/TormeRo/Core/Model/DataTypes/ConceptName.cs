using System;

namespace TormeRo.Core.Model.DataTypes
{
    /// <summary>
    /// Represents a concept name.
    /// </summary>
    public class ConceptName : VersionedAssociation
    {
        public String Language { get; set; }

        public String Name { get; set; }
    }
}
