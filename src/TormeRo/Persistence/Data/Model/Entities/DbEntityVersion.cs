/*
 * A database row for one version of an entity, adding entity columns to the version chain and
 * audit columns from DbVersionedData.
 */
using System;

namespace TormeRo.Persistence.Data.Model.Entities
{
    /// <summary>
    /// The database row of an entity version.
    /// </summary>
    public class DbEntityVersion : DbVersionedData
    {
        public Guid? TemplateKey { get; set; }

        public Guid ClassConceptKey { get; set; }

        public Guid DeterminerConceptKey { get; set; }

        public Guid StatusConceptKey { get; set; }

        /// <summary>
        /// Unlike in DbActVersion, the type key here is nullable.
        /// </summary>
        public Guid? TypeConceptKey { get; set; }

        public Guid? CreationActKey { get; set; }

        public Guid? GeoTagKey { get; set; }
    }
}
