/*
 * Base of versioned entities such as Person, Material and Place, which refers to its template,
 * class, determiner, status, type, creating act and geo tag only by nullable Guid keys.
 */
using System;

namespace TormeRo.Core.Model.Entities
{
    /// <summary>
    /// Represents an entity.
    /// </summary>
    public class Entity : VersionedEntityData
    {
        public Guid? TemplateKey { get; set; }

        public Guid? ClassConceptKey { get; set; }

        public Guid? DeterminerConceptKey { get; set; }

        public Guid? StatusConceptKey { get; set; }

        public Guid? TypeConceptKey { get; set; }

        public Guid? CreationActKey { get; set; }

        public Guid? GeoTagKey { get; set; }
    }
}
