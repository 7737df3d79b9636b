/*
 * Converts tags between the core EntityTag model and the DbEntityTag persistence row, in both
 * directions. The untyped MapToSource and MapToTarget overloads reject null, cast the argument and
 * hand it to the typed overload of the same name. That overload builds a new object field by
 * field. Optional keys and times on the source side are copied only when they hold a value;
 * otherwise the new object keeps its default.
 */
using TormeRo.Core.Model.DataTypes;
using TormeRo.Core.Model.Map.Builder;
using TormeRo.Persistence.Data.Model.Extensibility;
using System;

namespace TormeRo.Persistence.Data.ModelMap
{
    /// <summary>
    /// Map the DataTypes.EntityTag
    /// </summary>
    public sealed class EntityTagToDbEntityTagModelMapper : IModelMapper, IModelMapper<EntityTag, DbEntityTag>
    {
        private TormeRo.Core.Model.Map.ModelMapper m_mapper;

        /// <summary>
        /// DI ctor
        /// </summary>
        public EntityTagToDbEntityTagModelMapper(TormeRo.Core.Model.Map.ModelMapper mapper)
        {
            this.m_mapper = mapper;
        }

        /// <summary>
        /// Gets the input model type
        /// </summary>
        public Type SourceType => typeof(EntityTag);

        /// <summary>
        /// Gets the target model type
        /// </summary>
        public Type TargetType => typeof(DbEntityTag);


        /// <summary>
        /// Map the instance to source
        /// </summary>
        public object MapToSource(object o)
        {
            // Null is rejected here rather than passed on, because casting null would succeed and
            // the typed overload would then just return null.
            if (o == null)
                throw new ArgumentNullException(nameof(o));

            DbEntityTag instance;
            // An argument of the wrong runtime type makes the cast throw InvalidCastException,
            // which the catch rewraps as an ArgumentException that keeps the cast failure as its
            // inner exception.
            try
            {
                instance = (DbEntityTag)o;
            }
            catch (Exception e)
            {
                throw new ArgumentException($"Expected instance of {typeof(DbEntityTag)}", nameof(instance), e);
            }
            // instance has the static type DbEntityTag, so overload resolution picks the typed
            // MapToSource below instead of recursing into this method.
            return MapToSource(instance);
        }

        /// <summary>
        /// Map the instance to target
        /// </summary>
        public object MapToTarget(object o)
        {
            if (o == null)
                throw new ArgumentNullException(nameof(o));
            EntityTag instance;
            try
            {
                instance = (EntityTag)o;
            }
            catch (Exception e)
            {
                throw new ArgumentException($"Expected instance of {typeof(EntityTag)}", nameof(instance), e);
            }
            return MapToTarget(instance);
        }

        /// <summary>
        /// A custom map to target method
        /// </summary>
        public DbEntityTag MapToTarget(EntityTag instance)
        {
            // Unlike the object overload, the typed overload treats null as nothing to map and
            // returns null.
            if (instance == null)
                return null;

            DbEntityTag retVal = new DbEntityTag
            {
            };

            // Each optional value is copied only when present; for example an EntityTag with a
            // null ObsoletionTime leaves retVal.ObsoletionTime as the new DbEntityTag initialised
            // it.
            if (instance.SourceEntityKey.HasValue)
                retVal.SourceKey = instance.SourceEntityKey.Value;
            if (instance.Key.HasValue)
                retVal.Key = instance.Key.Value;
            if (instance.CreatedByKey.HasValue)
                retVal.CreatedByKey = instance.CreatedByKey.Value;
            // CreationTime, TagKey and Value are copied as they are, with no value check.
            retVal.CreationTime = instance.CreationTime;
            if (instance.ObsoletedByKey.HasValue)
                retVal.ObsoletedByKey = instance.ObsoletedByKey.Value;
            if (instance.ObsoletionTime.HasValue)
                retVal.ObsoletionTime = instance.ObsoletionTime.Value;
            retVal.TagKey = instance.TagKey;
            retVal.Value = instance.Value;

            return retVal;
        }

        /// <summary>
        /// A custom map to target method
        /// </summary>
        public EntityTag MapToSource(DbEntityTag instance)
        {
            if (instance == null)
                return null;

            // SourceKey, Key and CreatedByKey are assigned directly with no value check, unlike
            // the HasValue tests used in the other direction.
            EntityTag retVal = new EntityTag
            {
                SourceEntityKey = instance.SourceKey,
                Key = instance.Key,
                CreatedByKey = instance.CreatedByKey,
                CreationTime = instance.CreationTime
            };
            if (instance.ObsoletedByKey.HasValue)
                retVal.ObsoletedByKey = instance.ObsoletedByKey.Value;
            if (instance.ObsoletionTime.HasValue)
                retVal.ObsoletionTime = instance.ObsoletionTime.Value;
            retVal.TagKey = instance.TagKey;
            retVal.Value = instance.Value;

            return retVal;
        }
    }
}
