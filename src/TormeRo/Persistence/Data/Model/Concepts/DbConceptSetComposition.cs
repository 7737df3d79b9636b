using System;

namespace TormeRo.Persistence.Data.Model.Concepts
{
    /// <summary>
    /// The database row of a concept set composition.
    /// </summary>
    public class DbConceptSetComposition : DbAssociation
    {
        public Guid TargetKey { get; set; }

        public int Operation { get; set; }
    }
}
