using System;

namespace TormeRo.Persistence.Data.Model.Concepts
{
    /// <summary>
    /// The database row of a concept reference term.
    /// </summary>
    public class DbConceptReferenceTerm : DbVersionedAssociation
    {
        /// <summary>
        /// Mapped from ReferenceTermKey on the model.
        /// </summary>
        public Guid TargetKey { get; set; }

        public Guid RelationshipTypeKey { get; set; }
    }
}
