using System;

namespace TormeRo.Core.Model.DataTypes
{
    /// <summary>
    /// Represents a concept set composition.
    /// </summary>
    public class ConceptSetComposition : Association
    {
        public Guid? TargetKey { get; set; }

        public int Operation { get; set; }
    }
}
