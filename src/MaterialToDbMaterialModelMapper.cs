/*
 * Converts a material model to and from two database shapes. The first is a material record with
 * quantity, form, quantity concept, expiry and administrability. The second is an entity-version
 * record with keys, concepts, versioning and audit fields. Both records written out carry the
 * model's VersionKey, as ParentKey and as VersionKey respectively. The object methods reject null,
 * cast, and forward to the typed DbMaterial pair. The entity-version pair is an explicit interface
 * implementation, reached only through an IModelMapper<Material, DbEntityVersion> reference.
 */
using TormeRo.Core.Model;
using TormeRo.Core.Model.Entities;
using TormeRo.Core.Model.Map;
using TormeRo.Core.Model.Map.Builder;
using TormeRo.Persistence.Data.Model.Entities;
using System;

namespace TormeRo.Persistence.Data.ModelMap
{
    /// <summary>
    /// Maps a <see cref="Material"/> model class to a <see cref="DbMaterial"/> database class
    /// </summary>
	public sealed class MaterialToDbMaterialModelMapper : IModelMapper<Material, DbMaterial>, IModelMapper<Material, DbEntityVersion>
    {
        private readonly ModelMapper m_mapper;

        /// <summary>
        /// Material model to db material model
        /// </summary>
	    public MaterialToDbMaterialModelMapper(ModelMapper mapper)
        {
            this.m_mapper = mapper;
        }

        /// <summary>
        /// Return type of <see cref="Material"/>
        /// </summary>
        public Type SourceType => typeof(Material);

        /// <summary>
        /// Return the type of <see cref="DbMaterial"/>
        /// </summary>
        public Type TargetType => typeof(DbMaterial);

        /// <summary>
        /// Map <see cref="DbMaterial"/> to <see cref="Material"/>
        /// </summary>
        /// <param name="o"></param>
        /// <returns></returns>
        /// <exception cref="ArgumentNullException"></exception>
        /// <exception cref="ArgumentException"></exception>
        public object MapToSource(object o)
        {
            // Null throws here, while the typed overload below returns null for null.
            if (o == null) throw new ArgumentNullException(nameof(o));
            DbMaterial instance;
            try
            {
                // An object of any other type, such as a DbEntityVersion, fails this cast; the
                // InvalidCastException is wrapped in ArgumentException and kept as its inner
                // exception.
                instance = (DbMaterial)o;
            }
            catch (Exception e)
            {
                throw new ArgumentException($"Expected instance of {typeof(DbMaterial).ToString()}", nameof(instance), e);
            }

            // Resolves to the public MapToSource(DbMaterial) because of the static type of
            // instance.
            return MapToSource(instance);
        }

        /// <summary>
        /// Map <see cref="Material"/> to <see cref="DbMaterial"/>
        /// </summary>
        /// <param name="o"></param>
        /// <returns></returns>
        /// <exception cref="ArgumentNullException"></exception>
        /// <exception cref="ArgumentException"></exception>
        public object MapToTarget(object o)
        {
            if (o == null) throw new ArgumentNullException(nameof(o));
            Material instance;
            try
            {
                // Same cast-and-wrap as above, for the model side.
                instance = (Material)o;
            }
            catch (Exception e)
            {
                throw new ArgumentException($"Expected instance of {typeof(Material).ToString()}", nameof(instance), e);
            }

            return MapToTarget(instance);
        }

        /// <summary>
        /// Map <see cref="Material"/> to <see cref="DbMaterial"/>
        /// </summary>
        /// <param name="instance"></param>
        /// <returns></returns>
        public DbMaterial MapToTarget(Material instance)
        {
            // Null maps to null rather than throwing.
            if (instance == null) return null;
            var dbInstance = new DbMaterial();
            // Each nullable model property is copied only when it has a value, leaving the
            // record's initial value otherwise; ParentKey taking VersionKey is what MapToSource
            // reverses.
            if (instance.VersionKey.HasValue) dbInstance.ParentKey = instance.VersionKey.Value;
            if (instance.Quantity.HasValue) dbInstance.Quantity = instance.Quantity.Value;
            if (instance.FormConceptKey.HasValue) dbInstance.FormConceptKey = instance.FormConceptKey.Value;
            if (instance.QuantityConceptKey.HasValue) dbInstance.QuantityConceptKey = instance.QuantityConceptKey.Value;
            if (instance.ExpiryDate.HasValue) dbInstance.ExpiryDate = instance.ExpiryDate.Value;
            // IsAdministrable is copied unconditionally.
            dbInstance.IsAdministrable = instance.IsAdministrable;
            return dbInstance;
        }

        /// <summary>
        /// Map <see cref="DbMaterial"/> to <see cref="Material"/>
        /// </summary>
        /// <param name="instance"></param>
        /// <returns></returns>
        public Material MapToSource(DbMaterial instance)
        {
            if (instance == null) return null;
            // Only the material fields and VersionKey are set; identity, concept and audit
            // properties stay at a new Material's values and come from the entity-version
            // MapToSource instead.
            Material modelInstance = new Material();
            modelInstance.VersionKey = instance.ParentKey;
            modelInstance.Quantity = instance.Quantity;
            modelInstance.FormConceptKey = instance.FormConceptKey;
            modelInstance.QuantityConceptKey = instance.QuantityConceptKey;
            // ExpiryDate is the one column read behind a HasValue check; the others are assigned
            // directly.
            if (instance.ExpiryDate.HasValue) modelInstance.ExpiryDate = instance.ExpiryDate.Value;
            modelInstance.IsAdministrable = instance.IsAdministrable;
            return modelInstance;
        }

        /// <summary>
        /// Writes the version and audit slice; the HasValue guards mean an unset model property
        /// leaves the column at the new record's initial value instead of throwing on .Value.
        /// </summary>
        DbEntityVersion IModelMapper<Material, DbEntityVersion>.MapToTarget(Material instance)
        {
            if (instance == null) return null;
            DbEntityVersion retVal = new DbEntityVersion();
            if (instance.Key.HasValue) retVal.Key = instance.Key.Value;
            if (instance.TemplateKey.HasValue) retVal.TemplateKey = instance.TemplateKey.Value;
            if (instance.ClassConceptKey.HasValue) retVal.ClassConceptKey = instance.ClassConceptKey.Value;
            if (instance.DeterminerConceptKey.HasValue) retVal.DeterminerConceptKey = instance.DeterminerConceptKey.Value;
            if (instance.StatusConceptKey.HasValue) retVal.StatusConceptKey = instance.StatusConceptKey.Value;
            if (instance.TypeConceptKey.HasValue) retVal.TypeConceptKey = instance.TypeConceptKey.Value;
            if (instance.VersionKey.HasValue) retVal.VersionKey = instance.VersionKey.Value;
            if (instance.CreationActKey.HasValue) retVal.CreationActKey = instance.CreationActKey.Value;
            if (instance.GeoTagKey.HasValue) retVal.GeoTagKey = instance.GeoTagKey.Value;
            // Renamed on this side: VersionSequence 3 becomes VersionSequenceId 3, and
            // PreviousVersionKey becomes ReplacesVersionKey.
            if (instance.VersionSequence.HasValue) retVal.VersionSequenceId = instance.VersionSequence.Value;
            if (instance.PreviousVersionKey.HasValue) retVal.ReplacesVersionKey = instance.PreviousVersionKey.Value;
            retVal.IsHeadVersion = instance.IsHeadVersion;
            if (instance.CreatedByKey.HasValue) retVal.CreatedByKey = instance.CreatedByKey.Value;
            if (instance.ObsoletedByKey.HasValue) retVal.ObsoletedByKey = instance.ObsoletedByKey.Value;
            retVal.CreationTime = instance.CreationTime;
            if (instance.ObsoletionTime.HasValue) retVal.ObsoletionTime = instance.ObsoletionTime.Value;
            return retVal;
        }

        /// <summary>
        /// Reverse of the method above, with the same renames undone. Key, the class, determiner
        /// and status concept keys, VersionKey and CreatedByKey are assigned directly; the rest are
        /// set only when the column has a value.
        /// </summary>
        Material IModelMapper<Material, DbEntityVersion>.MapToSource(DbEntityVersion instance)
        {
            if (instance == null) return null;
            Material retVal = new Material();
            retVal.Key = instance.Key;
            if (instance.TemplateKey.HasValue) retVal.TemplateKey = instance.TemplateKey.Value;
            retVal.ClassConceptKey = instance.ClassConceptKey;
            retVal.DeterminerConceptKey = instance.DeterminerConceptKey;
            retVal.StatusConceptKey = instance.StatusConceptKey;
            if (instance.TypeConceptKey.HasValue) retVal.TypeConceptKey = instance.TypeConceptKey.Value;
            retVal.VersionKey = instance.VersionKey;
            if (instance.CreationActKey.HasValue) retVal.CreationActKey = instance.CreationActKey.Value;
            if (instance.GeoTagKey.HasValue) retVal.GeoTagKey = instance.GeoTagKey.Value;
            if (instance.VersionSequenceId.HasValue) retVal.VersionSequence = instance.VersionSequenceId.Value;
            if (instance.ReplacesVersionKey.HasValue) retVal.PreviousVersionKey = instance.ReplacesVersionKey.Value;
            // IsHeadVersion and CreationTime round-trip without guards in both directions.
            retVal.IsHeadVersion = instance.IsHeadVersion;
            retVal.CreatedByKey = instance.CreatedByKey;
            if (instance.ObsoletedByKey.HasValue) retVal.ObsoletedByKey = instance.ObsoletedByKey.Value;
            retVal.CreationTime = instance.CreationTime;
            if (instance.ObsoletionTime.HasValue) retVal.ObsoletionTime = instance.ObsoletionTime.Value;
            return retVal;
        }
    }
}
