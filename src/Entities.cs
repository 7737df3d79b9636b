/*
 * Converts core domain entities to and from persistence rows, with one sealed mapper class per
 * entity type. The Container mapper handles three row types: DbContainer for the container
 * measures, DbEntityVersion for the version metadata, and DbMaterial for the material fields. Each
 * row type has its own typed MapToTarget/MapToSource pair. Going back from a row, each MapToSource
 * fills only that row's fields into a new Container, so assembling a complete Container takes the
 * results of all three. The object-typed entry points reject null and wrong types by throwing. The
 * typed overloads return null for null input.
 */
using TormeRo.Core.Model.Map.Builder;
using TormeRo.Persistence.Data.Model.Entities;
using TormeRo.Core.Model.Map;
using TormeRo.Core.Model.Entities;
using System;

namespace TormeRo.Persistence.Data.ModelMap
{
    /// <summary>
    /// Model map class
    /// </summary>
	public sealed class ContainerToDbContainerModelMapper : IModelMapper, IModelMapper<TormeRo.Core.Model.Entities.Container, TormeRo.Persistence.Data.Model.Entities.DbContainer>, IModelMapper<TormeRo.Core.Model.Entities.Container, TormeRo.Persistence.Data.Model.Entities.DbEntityVersion>, IModelMapper<TormeRo.Core.Model.Entities.Container, TormeRo.Persistence.Data.Model.Entities.DbMaterial>
	{

		private ModelMapper m_mapper;

		/// <summary>
		/// Keeps the ModelMapper it is given in m_mapper, and does no other set-up.
		/// </summary>
		public ContainerToDbContainerModelMapper(ModelMapper mapper)
		{
			this.m_mapper = mapper;
		}

		/// <summary>
		/// Gets the type of the source.
		/// </summary>
		/// <value>The type of the source.</value>
		public Type SourceType { get { return typeof(TormeRo.Core.Model.Entities.Container); } }

		/// <summary>
		/// Gets the type of the target.
		/// </summary>
		/// <value>The type of the target.</value>
		public Type TargetType { get { return typeof(TormeRo.Persistence.Data.Model.Entities.DbContainer); } }

		/// <summary>
		/// Maps to source.
		/// </summary>
		/// <returns>The to source.</returns>
		/// <param name="o">O.</param>
		public object MapToSource(object o)
		{
            // Unlike the typed overload, which returns null for null input, this untyped entry
            // point throws.
            if (o == null)
            {
                throw new ArgumentNullException(nameof(o));
            }
			TormeRo.Persistence.Data.Model.Entities.DbContainer instance;
			// An explicit cast of an object of the wrong type throws InvalidCastException. The
			// catch rethrows it as ArgumentException, keeping the cast failure as the inner
			// exception, though the parameter name it reports is "instance" rather than "o".
			try
			{
				instance = (TormeRo.Persistence.Data.Model.Entities.DbContainer)o;
			}
			catch (Exception e)
			{
				throw new ArgumentException(string.Format("Expected instance of {0}", typeof(TormeRo.Persistence.Data.Model.Entities.DbContainer)), "instance", e);
			}
			// Because instance is statically typed as DbContainer, overload resolution picks the
			// public MapToSource(DbContainer) rather than this object overload, so there is no
			// recursion. The DbEntityVersion and DbMaterial pairs can only be reached by casting
			// this mapper to their IModelMapper interfaces.
			return this.MapToSource(instance);
		}
			

		/// <summary>
		/// Maps to target.
		/// </summary>
		/// <returns>The to target.</returns>
		/// <param name="o">O.</param>
		public object MapToTarget(object o)
		{
            if (o == null)
            {
                throw new ArgumentNullException(nameof(o));
            }
			TormeRo.Core.Model.Entities.Container instance;
			try
			{
				instance = (TormeRo.Core.Model.Entities.Container)o;
			}
			catch (Exception e)
			{
				throw new ArgumentException(string.Format("Expected instance of {0}", typeof(TormeRo.Core.Model.Entities.Container)), "instance", e);
			}
			// The static type Container binds this call to the public MapToTarget(Container), so
			// the untyped path always yields a DbContainer, never a DbEntityVersion or DbMaterial.
			return this.MapToTarget(instance);
		}
			
		
		/// <summary>
		/// Maps to target.
		/// </summary>
		/// <returns>The to target.</returns>
		/// <param name="instance">The instance to be mapped.</param>
		public TormeRo.Persistence.Data.Model.Entities.DbContainer MapToTarget(TormeRo.Core.Model.Entities.Container instance)
		{
            if (instance == null)
                return null;

		    // Any row property whose source value is null is simply not assigned, so it keeps
		    // whatever value DbContainer is constructed with.
		    TormeRo.Persistence.Data.Model.Entities.DbContainer retVal = new TormeRo.Persistence.Data.Model.Entities.DbContainer();
            
			// The Container's VersionKey becomes the row's ParentKey. The DbEntityVersion mapping
			// copies the same value into VersionKey, so for one Container, DbContainer.ParentKey
			// equals DbEntityVersion.VersionKey.
			if (instance.VersionKey.HasValue)
			    retVal.ParentKey = instance.VersionKey.Value;
            // Each HasValue guard skips the assignment when the source is null. For example, a
            // Container with CapacityQuantity 5 and DiameterQuantity null sets only
            // CapacityQuantity on the row.
            if (instance.CapacityQuantity.HasValue)
			    retVal.CapacityQuantity = instance.CapacityQuantity.Value;
            if (instance.DiameterQuantity.HasValue)
			    retVal.DiameterQuantity = instance.DiameterQuantity.Value;
            if (instance.HeightQuantity.HasValue)
			    retVal.HeightQuantity = instance.HeightQuantity.Value;
			    // LotNumber is copied without a guard, so a null lot number is carried over as
			    // null.
			    retVal.LotNumber = instance.LotNumber;

		    return retVal;
		}


		/// <summary>
		/// Maps to source.
		/// </summary>
		/// <returns>The to source.</returns>
		/// <param name="instance">The instance to be mapped.</param>
		public TormeRo.Core.Model.Entities.Container MapToSource(TormeRo.Persistence.Data.Model.Entities.DbContainer instance)
		{
            if (instance == null)
                return null;

		    // The new Container receives only the ParentKey, the three quantities and LotNumber.
		    // Every other Container property stays at its constructed value.
		    TormeRo.Core.Model.Entities.Container retVal = new TormeRo.Core.Model.Entities.Container();
            
			    // ParentKey is copied back to VersionKey with no guard, undoing the rename made in
			    // MapToTarget.
			    retVal.VersionKey = instance.ParentKey;

            // DbContainer exposes the quantities as nullable values, so null quantities on the row
            // leave the Container's quantities unassigned rather than overwriting them.
            if (instance.CapacityQuantity.HasValue)
			    retVal.CapacityQuantity = instance.CapacityQuantity.Value;
            if (instance.DiameterQuantity.HasValue)
			    retVal.DiameterQuantity = instance.DiameterQuantity.Value;
            if (instance.HeightQuantity.HasValue)
			    retVal.HeightQuantity = instance.HeightQuantity.Value;
			    retVal.LotNumber = instance.LotNumber;

		    return retVal;
		}


		/// <summary>
		/// Maps to target.
		/// </summary>
		/// <returns>The to target.</returns>
		/// <param name="instance">The instance to be mapped.</param>
		TormeRo.Persistence.Data.Model.Entities.DbEntityVersion IModelMapper<TormeRo.Core.Model.Entities.Container, TormeRo.Persistence.Data.Model.Entities.DbEntityVersion>.MapToTarget(TormeRo.Core.Model.Entities.Container instance)
		{
            if (instance == null)
                return null;

		    // Fills the version row from the Container's identity, concept, provenance and timing
		    // properties. Each nullable source value is guarded by HasValue, so nulls leave the
		    // row's defaults in place.
		    TormeRo.Persistence.Data.Model.Entities.DbEntityVersion retVal = new TormeRo.Persistence.Data.Model.Entities.DbEntityVersion();
            
			if (instance.Key.HasValue)
			    retVal.Key = instance.Key.Value;
            if (instance.TemplateKey.HasValue)
			    retVal.TemplateKey = instance.TemplateKey.Value;
            if (instance.ClassConceptKey.HasValue)
			    retVal.ClassConceptKey = instance.ClassConceptKey.Value;
            if (instance.DeterminerConceptKey.HasValue)
			    retVal.DeterminerConceptKey = instance.DeterminerConceptKey.Value;
            if (instance.StatusConceptKey.HasValue)
			    retVal.StatusConceptKey = instance.StatusConceptKey.Value;
            if (instance.TypeConceptKey.HasValue)
			    retVal.TypeConceptKey = instance.TypeConceptKey.Value;
			if (instance.VersionKey.HasValue)
			    retVal.VersionKey = instance.VersionKey.Value;
            if (instance.CreationActKey.HasValue)
			    retVal.CreationActKey = instance.CreationActKey.Value;
            if (instance.GeoTagKey.HasValue)
			    retVal.GeoTagKey = instance.GeoTagKey.Value;
            // Two properties are renamed here: VersionSequence becomes VersionSequenceId, and
            // PreviousVersionKey becomes ReplacesVersionKey. The matching MapToSource applies the
            // reverse renames.
            if (instance.VersionSequence.HasValue)
			    retVal.VersionSequenceId = instance.VersionSequence.Value;
            if (instance.PreviousVersionKey.HasValue)
			    retVal.ReplacesVersionKey = instance.PreviousVersionKey.Value;
			    // IsHeadVersion is copied without a guard, as is CreationTime further down.
			    retVal.IsHeadVersion = instance.IsHeadVersion;
            if (instance.CreatedByKey.HasValue)
			    retVal.CreatedByKey = instance.CreatedByKey.Value;
            if (instance.ObsoletedByKey.HasValue)
			    retVal.ObsoletedByKey = instance.ObsoletedByKey.Value;
			    retVal.CreationTime = instance.CreationTime;
            if (instance.ObsoletionTime.HasValue)
			    retVal.ObsoletionTime = instance.ObsoletionTime.Value;

		    return retVal;
		}


		/// <summary>
		/// Maps to source.
		/// </summary>
		/// <returns>The to source.</returns>
		/// <param name="instance">The instance to be mapped.</param>
		TormeRo.Core.Model.Entities.Container IModelMapper<TormeRo.Core.Model.Entities.Container, TormeRo.Persistence.Data.Model.Entities.DbEntityVersion>.MapToSource(TormeRo.Persistence.Data.Model.Entities.DbEntityVersion instance)
		{
            if (instance == null)
                return null;

		    // The reverse mapping copies Key, ClassConceptKey, DeterminerConceptKey,
		    // StatusConceptKey, VersionKey and CreatedByKey directly. It guards only those row
		    // properties that it reads through HasValue.
		    TormeRo.Core.Model.Entities.Container retVal = new TormeRo.Core.Model.Entities.Container();
            
			    // Key is assigned unconditionally from the row, so the resulting Container always
			    // takes whatever key the version row holds.
			    retVal.Key = instance.Key;
            if (instance.TemplateKey.HasValue)
			    retVal.TemplateKey = instance.TemplateKey.Value;
			    retVal.ClassConceptKey = instance.ClassConceptKey;
			    retVal.DeterminerConceptKey = instance.DeterminerConceptKey;
			    retVal.StatusConceptKey = instance.StatusConceptKey;
            if (instance.TypeConceptKey.HasValue)
			    retVal.TypeConceptKey = instance.TypeConceptKey.Value;
			    retVal.VersionKey = instance.VersionKey;
            if (instance.CreationActKey.HasValue)
			    retVal.CreationActKey = instance.CreationActKey.Value;
            if (instance.GeoTagKey.HasValue)
			    retVal.GeoTagKey = instance.GeoTagKey.Value;
            // VersionSequenceId maps back to VersionSequence only when the row has a value.
            // Otherwise the Container keeps its constructed VersionSequence.
            if (instance.VersionSequenceId.HasValue)
			    retVal.VersionSequence = instance.VersionSequenceId.Value;
            // ReplacesVersionKey maps back to PreviousVersionKey, mirroring the rename in the
            // forward mapping.
            if (instance.ReplacesVersionKey.HasValue)
			    retVal.PreviousVersionKey = instance.ReplacesVersionKey.Value;
			    retVal.IsHeadVersion = instance.IsHeadVersion;
			    retVal.CreatedByKey = instance.CreatedByKey;
            if (instance.ObsoletedByKey.HasValue)
			    retVal.ObsoletedByKey = instance.ObsoletedByKey.Value;
			    retVal.CreationTime = instance.CreationTime;
            if (instance.ObsoletionTime.HasValue)
			    retVal.ObsoletionTime = instance.ObsoletionTime.Value;

		    return retVal;
		}

		/// <summary>
		/// Maps to target.
		/// </summary>
		/// <returns>The to target.</returns>
		/// <param name="instance">The instance to be mapped.</param>
		TormeRo.Persistence.Data.Model.Entities.DbMaterial IModelMapper<TormeRo.Core.Model.Entities.Container, TormeRo.Persistence.Data.Model.Entities.DbMaterial>.MapToTarget(TormeRo.Core.Model.Entities.Container instance)
		{
            if (instance == null)
                return null;

		    // The material row shares its ParentKey source, VersionKey, with DbContainer, so both
		    // rows of one Container carry the same parent key.
		    TormeRo.Persistence.Data.Model.Entities.DbMaterial retVal = new TormeRo.Persistence.Data.Model.Entities.DbMaterial();
            
			if (instance.VersionKey.HasValue)
			    retVal.ParentKey = instance.VersionKey.Value;
            if (instance.Quantity.HasValue)
			    retVal.Quantity = instance.Quantity.Value;
            if (instance.FormConceptKey.HasValue)
			    retVal.FormConceptKey = instance.FormConceptKey.Value;
            if (instance.QuantityConceptKey.HasValue)
			    retVal.QuantityConceptKey = instance.QuantityConceptKey.Value;
            if (instance.ExpiryDate.HasValue)
			    retVal.ExpiryDate = instance.ExpiryDate.Value;
			    // IsAdministrable is copied without a guard, whatever its value.
			    retVal.IsAdministrable = instance.IsAdministrable;

		    return retVal;
		}


		/// <summary>
		/// Maps to source.
		/// </summary>
		/// <returns>The to source.</returns>
		/// <param name="instance">The instance to be mapped.</param>
		TormeRo.Core.Model.Entities.Container IModelMapper<TormeRo.Core.Model.Entities.Container, TormeRo.Persistence.Data.Model.Entities.DbMaterial>.MapToSource(TormeRo.Persistence.Data.Model.Entities.DbMaterial instance)
		{
            if (instance == null)
                return null;

		    // Only the material fields and VersionKey are set. The container measures and version
		    // metadata come from the other two MapToSource methods.
		    TormeRo.Core.Model.Entities.Container retVal = new TormeRo.Core.Model.Entities.Container();
            
			    // ParentKey, Quantity, FormConceptKey and QuantityConceptKey are copied without
			    // guards. Only ExpiryDate is checked with HasValue.
			    retVal.VersionKey = instance.ParentKey;
			    retVal.Quantity = instance.Quantity;
			    retVal.FormConceptKey = instance.FormConceptKey;
			    retVal.QuantityConceptKey = instance.QuantityConceptKey;
            if (instance.ExpiryDate.HasValue)
			    retVal.ExpiryDate = instance.ExpiryDate.Value;
			    retVal.IsAdministrable = instance.IsAdministrable;

		    return retVal;
		}


	}




    /// <summary>
    /// Model map class
    /// </summary>
	public sealed class PersonLanguageCommunicationToDbPersonLanguageCommunicationModelMapper : IModelMapper, IModelMapper<TormeRo.Core.Model.Entities.PersonLanguageCommunication, TormeRo.Persistence.Data.Model.Entities.DbPersonLanguageCommunication>
	{

		private ModelMapper m_mapper;

		/// <summary>
		/// Keeps the ModelMapper it is given, just as the Container mapper does.
		/// </summary>
		public PersonLanguageCommunicationToDbPersonLanguageCommunicationModelMapper(ModelMapper mapper)
		{
			this.m_mapper = mapper;
		}

		/// <summary>
		/// Gets the type of the source.
		/// </summary>
		/// <value>The type of the source.</value>
		public Type SourceType { get { return typeof(TormeRo.Core.Model.Entities.PersonLanguageCommunication); } }

		/// <summary>
		/// Gets the type of the target.
		/// </summary>
		/// <value>The type of the target.</value>
		public Type TargetType { get { return typeof(TormeRo.Persistence.Data.Model.Entities.DbPersonLanguageCommunication); } }

		/// <summary>
		/// Maps to source.
		/// </summary>
		/// <returns>The to source.</returns>
		/// <param name="o">O.</param>
		public object MapToSource(object o)
		{
            // A null argument throws ArgumentNullException. An argument of the wrong type is
            // wrapped in ArgumentException by the catch below.
            if (o == null)
            {
                throw new ArgumentNullException(nameof(o));
            }
			TormeRo.Persistence.Data.Model.Entities.DbPersonLanguageCommunication instance;
			try
			{
				instance = (TormeRo.Persistence.Data.Model.Entities.DbPersonLanguageCommunication)o;
			}
			catch (Exception e)
			{
				throw new ArgumentException(string.Format("Expected instance of {0}", typeof(TormeRo.Persistence.Data.Model.Entities.DbPersonLanguageCommunication)), "instance", e);
			}
			// The DbPersonLanguageCommunication-typed variable binds this call to the typed
			// MapToSource overload.
			return this.MapToSource(instance);
		}
			

		/// <summary>
		/// Maps to target.
		/// </summary>
		/// <returns>The to target.</returns>
		/// <param name="o">O.</param>
		public object MapToTarget(object o)
		{
            if (o == null)
            {
                throw new ArgumentNullException(nameof(o));
            }
			TormeRo.Core.Model.Entities.PersonLanguageCommunication instance;
			try
			{
				instance = (TormeRo.Core.Model.Entities.PersonLanguageCommunication)o;
			}
			catch (Exception e)
			{
				throw new ArgumentException(string.Format("Expected instance of {0}", typeof(TormeRo.Core.Model.Entities.PersonLanguageCommunication)), "instance", e);
			}
			// Routes to the typed MapToTarget, which returns a DbPersonLanguageCommunication.
			return this.MapToTarget(instance);
		}
			
		
		/// <summary>
		/// Maps to target.
		/// </summary>
		/// <returns>The to target.</returns>
		/// <param name="instance">The instance to be mapped.</param>
		public TormeRo.Persistence.Data.Model.Entities.DbPersonLanguageCommunication MapToTarget(TormeRo.Core.Model.Entities.PersonLanguageCommunication instance)
		{
            if (instance == null)
                return null;

		    // LanguageCode, IsPreferred and ExternalKey are copied as they are, including nulls.
		    // The nullable Key and the version sequence ids are guarded by HasValue.
		    TormeRo.Persistence.Data.Model.Entities.DbPersonLanguageCommunication retVal = new TormeRo.Persistence.Data.Model.Entities.DbPersonLanguageCommunication();
            
			    retVal.LanguageCode = instance.LanguageCode;
			    retVal.IsPreferred = instance.IsPreferred;
			if (instance.Key.HasValue)
			    retVal.Key = instance.Key.Value;
			    retVal.ExternalKey = instance.ExternalKey;
			// SourceEntityKey on the domain object is stored in the row's SourceKey.
			if (instance.SourceEntityKey.HasValue)
			    retVal.SourceKey = instance.SourceEntityKey.Value;
			// EffectiveVersionSequenceId and ObsoleteVersionSequenceId are set only when present.
			// For example, an object with EffectiveVersionSequenceId 3 and no obsolete id leaves
			// the row's ObsoleteVersionSequenceId unassigned.
			if (instance.EffectiveVersionSequenceId.HasValue)
			    retVal.EffectiveVersionSequenceId = instance.EffectiveVersionSequenceId.Value;
			if (instance.ObsoleteVersionSequenceId.HasValue)
			    retVal.ObsoleteVersionSequenceId = instance.ObsoleteVersionSequenceId.Value;

		    return retVal;
		}


		/// <summary>
		/// Maps to source.
		/// </summary>
		/// <returns>The to source.</returns>
		/// <param name="instance">The instance to be mapped.</param>
		public TormeRo.Core.Model.Entities.PersonLanguageCommunication MapToSource(TormeRo.Persistence.Data.Model.Entities.DbPersonLanguageCommunication instance)
		{
            if (instance == null)
                return null;

		    // In this direction only ObsoleteVersionSequenceId is guarded. Key, SourceKey and
		    // EffectiveVersionSequenceId are copied straight across.
		    TormeRo.Core.Model.Entities.PersonLanguageCommunication retVal = new TormeRo.Core.Model.Entities.PersonLanguageCommunication();
            
			    retVal.LanguageCode = instance.LanguageCode;
			    retVal.IsPreferred = instance.IsPreferred;
			    retVal.Key = instance.Key;
			    retVal.ExternalKey = instance.ExternalKey;
			    // SourceKey maps back to SourceEntityKey, reversing the rename made in
			    // MapToTarget.
			    retVal.SourceEntityKey = instance.SourceKey;
			    retVal.EffectiveVersionSequenceId = instance.EffectiveVersionSequenceId;
			if (instance.ObsoleteVersionSequenceId.HasValue)
			    retVal.ObsoleteVersionSequenceId = instance.ObsoleteVersionSequenceId.Value;

		    return retVal;
		}


	}


}
