/*
 * Converts place services between the core PlaceService model and the DbPlaceService row. The
 * untyped overloads reject null, cast the argument and forward it to the typed overloads. The
 * typed overloads return null for null input and otherwise copy fields into a new object. The core
 * SourceEntityKey corresponds to the row's SourceKey, and the other fields keep their names on
 * both sides.
 */
using TormeRo.Core.Model.Map.Builder;
using TormeRo.Persistence.Data.Model.Entities;
using System;

namespace TormeRo.Persistence.Data.ModelMap
{
    /// <summary>
    /// PlaceService to DbPlaceService model mapper
    /// </summary>
    public sealed class PlaceServiceToDbPlaceServiceModelMapper : IModelMapper<TormeRo.Core.Model.Entities.PlaceService, DbPlaceService>
    {
        #region IModelMapper implementation
        // Mapping model
        private Core.Model.Map.ModelMapper m_mapper = null;

        /// <summary>
        /// Initializes the mapper
        /// </summary>
        public PlaceServiceToDbPlaceServiceModelMapper(Core.Model.Map.ModelMapper mapper)
        {
            this.m_mapper = mapper;
        }


        /// <summary>
        /// Gets the source type
        /// </summary>
        public Type SourceType
        {
            get
            {
                return typeof(TormeRo.Core.Model.Entities.PlaceService);
            }
        }

        /// <summary>
        /// Gets the target type
        /// </summary>
        public Type TargetType
        {
            get
            {
                return typeof(DbPlaceService);
            }
        }

        /// <summary>
        /// Object map entry
        /// </summary>
        public object MapToSource(object o)
        {
            // Null throws here, unlike the typed overload, which returns null.
            if (o == null) throw new ArgumentNullException(nameof(o));
            DbPlaceService instance = null;
            try
            {
                // A failed cast is rethrown as an ArgumentException with the InvalidCastException
                // kept as its inner exception.
                instance = (DbPlaceService)o;
            }
            catch (Exception ex) { throw new ArgumentException($"Expected instance of {typeof(DbPlaceService)}", nameof(instance), ex); }
            // The DbPlaceService static type selects the typed overload rather than this object
            // overload again.
            return this.MapToSource(instance);
        }

        /// <summary>
        /// Object map exit
        /// </summary>
        public object MapToTarget(object o)
        {
            if (o == null) throw new ArgumentNullException(nameof(o));
            Core.Model.Entities.PlaceService instance = null;
            try
            {
                instance = (Core.Model.Entities.PlaceService)o;
            }
            catch (Exception ex) { throw new ArgumentException($"Expected instance of {typeof(Core.Model.Entities.PlaceService)}", nameof(instance), ex); }
            return this.MapToTarget(instance);
        }
        #endregion

        /// <summary>
        /// Map to target
        /// </summary>
        public DbPlaceService MapToTarget(Core.Model.Entities.PlaceService instance)
        {
            if (instance == null) return null;else
            {
                var retVal = new DbPlaceService();
                // ServiceSchedule and ExternalKey are copied as they are, null included. The keys
                // and sequence ids are copied only when they have a value.
                retVal.ServiceSchedule = instance.ServiceSchedule;
                if(instance.ServiceConceptKey.HasValue)
                    retVal.ServiceConceptKey = instance.ServiceConceptKey.Value;

                if(instance.Key.HasValue)
                    retVal.Key = instance.Key.Value;

                retVal.ExternalKey = instance.ExternalKey;
                // The core SourceEntityKey is stored as the row's SourceKey, and MapToSource maps
                // it back.
                if(instance.SourceEntityKey.HasValue)
                    retVal.SourceKey = instance.SourceEntityKey.Value;

                if(instance.EffectiveVersionSequenceId.HasValue)
                    retVal.EffectiveVersionSequenceId = instance.EffectiveVersionSequenceId.Value;

                // An unset obsolete sequence leaves the row's property at its default, which
                // MapToSource later reads back.
                if(instance.ObsoleteVersionSequenceId.HasValue)
                    retVal.ObsoleteVersionSequenceId = instance.ObsoleteVersionSequenceId.Value;

                return retVal;
            }
        }

        /// <summary>
        /// Map to source
        /// </summary>
        public Core.Model.Entities.PlaceService MapToSource(DbPlaceService instance)
        {
            if (instance == null) return null;else
            {
                var retVal = new Core.Model.Entities.PlaceService();
                retVal.ServiceSchedule = instance.ServiceSchedule;
                retVal.ServiceConceptKey = instance.ServiceConceptKey;
                retVal.Key = instance.Key;
                retVal.ExternalKey = instance.ExternalKey;
                retVal.SourceEntityKey = instance.SourceKey;
                retVal.EffectiveVersionSequenceId = instance.EffectiveVersionSequenceId;
                // Only this field is guarded, so when the row has no obsolete sequence the core
                // property keeps its initial value.
                if (instance.ObsoleteVersionSequenceId.HasValue)
                    retVal.ObsoleteVersionSequenceId = instance.ObsoleteVersionSequenceId.Value;

                return retVal;
            }
        }
    }
}
