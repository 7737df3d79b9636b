/*
 * Converts a manufactured-material model to and from three database shapes. The first is a
 * manufactured-material record holding the lot number. The second is an entity-version record
 * holding keys, concepts, versioning and audit fields. The third is a material record holding
 * quantity, form, expiry and administrability. Each shape receives only its own slice of the
 * model, and every slice written out carries the model's VersionKey, as ParentKey or VersionKey.
 * The untyped object methods check and cast, then forward to the typed manufactured-material pair.
 * The entity-version and material pairs are explicit interface implementations, reachable only
 * through a reference typed as those interfaces.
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
    /// Maps a <see cref="ManufacturedMaterial"/> model class to a <see cref="DbManufacturedMaterial"/> database class
    /// </summary>
	public sealed class ManufacturedMaterialToDbManufacturedMaterialModelMapper : IModelMapper<ManufacturedMaterial, DbManufacturedMaterial>, IModelMapper<ManufacturedMaterial, DbEntityVersion>, IModelMapper<ManufacturedMaterial, DbMaterial>
    {
        private readonly ModelMapper m_mapper;

        /// <summary>
        /// Manufactured material model to db manufactured material model
        /// </summary>
	    public ManufacturedMaterialToDbManufacturedMaterialModelMapper(ModelMapper mapper)
        {
            this.m_mapper = mapper;
        }

        /// <summary>
        /// Return type of <see cref="ManufacturedMaterial"/>
        /// </summary>
        public Type SourceType => typeof(ManufacturedMaterial);

        /// <summary>
        /// Return the type of <see cref="DbManufacturedMaterial"/>
        /// </summary>
        public Type TargetType => typeof(DbManufacturedMaterial);

        /// <summary>
        /// Map <see cref="DbManufacturedMaterial"/> to <see cref="ManufacturedMaterial"/>
        /// </summary>
        /// <param name="o"></param>
        /// <returns></returns>
        /// <exception cref="ArgumentNullException"></exception>
        /// <exception cref="ArgumentException"></exception>
        public object MapToSource(object o)
        {
            // A null argument throws here, whereas the typed overload it forwards to returns null
            // for null, so the object form never turns null input into a null result.
            if (o == null) throw new ArgumentNullException(nameof(o));
            DbManufacturedMaterial instance;
            try
            {
                // A source of any other runtime type makes this cast throw InvalidCastException,
                // which is rethrown below as ArgumentException with the original kept as the inner
                // exception.
                instance = (DbManufacturedMaterial)o;
            }
            catch (Exception e)
            {
                throw new ArgumentException($"Expected instance of {typeof(DbManufacturedMaterial).ToString()}", nameof(instance), e);
            }

            // Because instance is statically typed as DbManufacturedMaterial, this resolves to the
            // public typed overload, not to either explicit interface method.
            return MapToSource(instance);
        }

        /// <summary>
        /// Map <see cref="ManufacturedMaterial"/> to <see cref="DbManufacturedMaterial"/>
        /// </summary>
        /// <param name="o"></param>
        /// <returns></returns>
        /// <exception cref="ArgumentNullException"></exception>
        /// <exception cref="ArgumentException"></exception>
        public object MapToTarget(object o)
        {
            if (o == null) throw new ArgumentNullException(nameof(o));
            ManufacturedMaterial instance;
            try
            {
                // Same cast-and-wrap as MapToSource(object); a DbManufacturedMaterial passed here,
                // for example, ends up as an ArgumentException.
                instance = (ManufacturedMaterial)o;
            }
            catch (Exception e)
            {
                throw new ArgumentException($"Expected instance of {typeof(ManufacturedMaterial).ToString()}", nameof(instance), e);
            }

            // Forwards to the public MapToTarget(ManufacturedMaterial), so the result is a
            // DbManufacturedMaterial, never an entity-version or material record.
            return MapToTarget(instance);
        }

        /// <summary>
        /// Map <see cref="ManufacturedMaterial"/> to <see cref="DbManufacturedMaterial"/>
        /// </summary>
        /// <param name="instance"></param>
        /// <returns></returns>
        public DbManufacturedMaterial MapToTarget(ManufacturedMaterial instance)
        {
            // Null maps to null instead of throwing.
            if (instance == null) return null;
            var dbInstance = new DbManufacturedMaterial();
            // When the model has no VersionKey, ParentKey keeps the value a new
            // DbManufacturedMaterial starts with; this copy is the link MapToSource reverses.
            if (instance.VersionKey.HasValue) dbInstance.ParentKey = instance.VersionKey.Value;
            // LotNumber is the only manufactured-specific field; quantity, expiry and version data
            // are left to the explicit DbMaterial and DbEntityVersion mappings.
            dbInstance.LotNumber = instance.LotNumber;
            return dbInstance;
        }

        /// <summary>
        /// Map <see cref="DbManufacturedMaterial"/> to <see cref="ManufacturedMaterial"/>
        /// </summary>
        /// <param name="instance"></param>
        /// <returns></returns>
        public ManufacturedMaterial MapToSource(DbManufacturedMaterial instance)
        {
            if (instance == null) return null;
            // The result carries only VersionKey and LotNumber, and every other property stays at
            // what a new ManufacturedMaterial holds. Entity-version and material data come only
            // from the other two MapToSource methods.
            ManufacturedMaterial modelInstance = new ManufacturedMaterial();
            // Unconditional copy back: whatever ParentKey holds becomes VersionKey, undoing the
            // guarded copy in MapToTarget.
            modelInstance.VersionKey = instance.ParentKey;
            modelInstance.LotNumber = instance.LotNumber;
            return modelInstance;
        }

        /// <summary>
        /// Fills the entity-version record; each nullable model property is copied only when it has
        /// a value, so an unset property leaves the matching column at the new record's initial
        /// value instead of failing on .Value.
        /// </summary>
        DbEntityVersion IModelMapper<ManufacturedMaterial, DbEntityVersion>.MapToTarget(ManufacturedMaterial instance)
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
            // Two names differ across the sides: VersionSequence becomes VersionSequenceId and
            // PreviousVersionKey becomes ReplacesVersionKey. A model at sequence 5 gives
            // VersionSequenceId 5, and the reverse mapping turns it back into 5.
            if (instance.VersionSequence.HasValue) retVal.VersionSequenceId = instance.VersionSequence.Value;
            if (instance.PreviousVersionKey.HasValue) retVal.ReplacesVersionKey = instance.PreviousVersionKey.Value;
            // IsHeadVersion and CreationTime are copied without a guard, unlike their neighbours.
            retVal.IsHeadVersion = instance.IsHeadVersion;
            if (instance.CreatedByKey.HasValue) retVal.CreatedByKey = instance.CreatedByKey.Value;
            if (instance.ObsoletedByKey.HasValue) retVal.ObsoletedByKey = instance.ObsoletedByKey.Value;
            retVal.CreationTime = instance.CreationTime;
            if (instance.ObsoletionTime.HasValue) retVal.ObsoletionTime = instance.ObsoletionTime.Value;
            return retVal;
        }

        /// <summary>
        /// Reverse of the method above, applying the same two renames in the opposite direction.
        /// </summary>
        ManufacturedMaterial IModelMapper<ManufacturedMaterial, DbEntityVersion>.MapToSource(DbEntityVersion instance)
        {
            if (instance == null) return null;
            ManufacturedMaterial retVal = new ManufacturedMaterial();
            // Key, the class, determiner and status concept keys, VersionKey and CreatedByKey are
            // assigned directly. The rest are guarded, leaving the model property untouched when
            // the column has no value.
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
            retVal.IsHeadVersion = instance.IsHeadVersion;
            retVal.CreatedByKey = instance.CreatedByKey;
            if (instance.ObsoletedByKey.HasValue) retVal.ObsoletedByKey = instance.ObsoletedByKey.Value;
            retVal.CreationTime = instance.CreationTime;
            if (instance.ObsoletionTime.HasValue) retVal.ObsoletionTime = instance.ObsoletionTime.Value;
            return retVal;
        }

        /// <summary>
        /// Fills the material record; ParentKey comes from VersionKey exactly as in the
        /// DbManufacturedMaterial mapping, so both records written for one model carry the same
        /// key.
        /// </summary>
        DbMaterial IModelMapper<ManufacturedMaterial, DbMaterial>.MapToTarget(ManufacturedMaterial instance)
        {
            if (instance == null) return null;
            var dbInstance = new DbMaterial();
            if (instance.VersionKey.HasValue) dbInstance.ParentKey = instance.VersionKey.Value;
            // Quantity, the form and quantity concept keys and ExpiryDate are each copied only
            // when set; IsAdministrable is copied as is.
            if (instance.Quantity.HasValue) dbInstance.Quantity = instance.Quantity.Value;
            if (instance.FormConceptKey.HasValue) dbInstance.FormConceptKey = instance.FormConceptKey.Value;
            if (instance.QuantityConceptKey.HasValue) dbInstance.QuantityConceptKey = instance.QuantityConceptKey.Value;
            if (instance.ExpiryDate.HasValue) dbInstance.ExpiryDate = instance.ExpiryDate.Value;
            dbInstance.IsAdministrable = instance.IsAdministrable;
            return dbInstance;
        }

        /// <summary>
        /// Builds a ManufacturedMaterial from a material record, filling only the material fields
        /// and VersionKey; ExpiryDate is the only column here read behind a HasValue check.
        /// </summary>
        ManufacturedMaterial IModelMapper<ManufacturedMaterial, DbMaterial>.MapToSource(DbMaterial instance)
        {
            if (instance == null) return null;
            ManufacturedMaterial modelInstance = new ManufacturedMaterial();
            modelInstance.VersionKey = instance.ParentKey;
            modelInstance.Quantity = instance.Quantity;
            modelInstance.FormConceptKey = instance.FormConceptKey;
            modelInstance.QuantityConceptKey = instance.QuantityConceptKey;
            if (instance.ExpiryDate.HasValue) modelInstance.ExpiryDate = instance.ExpiryDate.Value;
            modelInstance.IsAdministrable = instance.IsAdministrable;
            return modelInstance;
        }
    }
}
