/*
 * Act subtype extended by the boolean, coded, date, numeric, quantity and text observations.
 */
using System;

namespace TormeRo.Core.Model.Acts
{
    /// <summary>
    /// Represents an observation.
    /// </summary>
    public class Observation : Act
    {
        public Guid? InterpretationConceptKey { get; set; }

        public String ValueType { get; set; }
    }
}
