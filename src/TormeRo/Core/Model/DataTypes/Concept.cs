/*
 * A versioned concept identified by its mnemonic, which points to its status and class only by
 * nullable keys.
 */
using System;

namespace TormeRo.Core.Model.DataTypes
{
    /// <summary>
    /// Represents a concept.
    /// </summary>
    public class Concept : VersionedEntityData
    {
        public String Mnemonic { get; set; }

        public Guid? StatusConceptKey { get; set; }

        public Guid? ClassKey { get; set; }
    }
}
