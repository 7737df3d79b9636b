/*
 * Converts extension type definitions between the core ExtensionType model and the DbExtensionType
 * persistence row. The untyped overloads reject null, cast the argument and forward it to the
 * typed overloads, which build a new object. The handler is a Type in the model and a string in
 * the row. It is written as the type's assembly-qualified name and read back with Type.GetType.
 * Optional audit keys and times are copied only when present.
 */
using TormeRo.Core.Model.DataTypes;
using TormeRo.Core.Model.Map.Builder;
using TormeRo.Persistence.Data.Model.Extensibility;
using System;

namespace TormeRo.Persistence.Data.ModelMap
{
    /// <summary>
    /// Map the ExtensionType
    /// </summary>
    public sealed class ExtensionTypeToDbExtensionTypeModelMapper : IModelMapper, IModelMapper<ExtensionType, DbExtensionType>
    {

        private TormeRo.Core.Model.Map.ModelMapper m_mapper;

        /// <summary>
        /// DI ctor
        /// </summary>
        public ExtensionTypeToDbExtensionTypeModelMapper(TormeRo.Core.Model.Map.ModelMapper mapper)
        {
            this.m_mapper = mapper;
        }

        /// <summary>
        /// Gets the input model type
        /// </summary>
        public Type SourceType => typeof(ExtensionType);

        /// <summary>
        /// Gets the target model type
        /// </summary>
        public Type TargetType => typeof(DbExtensionType);


        /// <summary>
        /// Map the instance to source
        /// </summary>
        public object MapToSource(object o)
        {
            // Null throws here instead of reaching the typed overload, which would return null for
            // it.
            if (o == null)
                throw new ArgumentNullException(nameof(o));

            DbExtensionType instance;
            try
            {
                // An object of another type fails this cast; the catch turns that into an
                // ArgumentException carrying the cast failure as its inner exception.
                instance = (DbExtensionType)o;
            }
            catch (Exception e)
            {
                throw new ArgumentException($"Expected instance of {typeof(DbExtensionType)}", nameof(instance), e);
            }
            return MapToSource(instance);
        }

        /// <summary>
        /// Map the instance to the target type
        /// </summary>
        public object MapToTarget(object o)
        {
            if (o == null)
                throw new ArgumentNullException(nameof(o));
            ExtensionType instance;
            try
            {
                instance = (ExtensionType)o;
            }
            catch (Exception e)
            {
                throw new ArgumentException($"Expected instance of {typeof(ExtensionType)}", nameof(instance), e);
            }
            return MapToTarget(instance);
        }

        /// <summary>
        /// A custom map to <see cref="DbExtensionType"/> function
        /// </summary>
        public DbExtensionType MapToTarget(ExtensionType instance)
        {
            if (instance == null)
                return null;

            // ExtensionHandler must be set on the model, since its AssemblyQualifiedName is read
            // directly with no null check.
            DbExtensionType retVal = new DbExtensionType
            {
                Name = instance.Name,
                Uri = instance.Uri,
                ExtensionHandler = instance.ExtensionHandler.AssemblyQualifiedName
            };

            // Nullable model values are copied only when present, so an unset Key, audit key or
            // time keeps whatever value the new DbExtensionType starts with.
            if (instance.Key.HasValue)
                retVal.Key = instance.Key.Value;
            if (instance.UpdatedByKey.HasValue)
                retVal.UpdatedByKey = instance.UpdatedByKey.Value;
            if (instance.UpdatedTime.HasValue)
                retVal.UpdatedTime = instance.UpdatedTime.Value;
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
        /// A custom map to DataTypes.<see cref="ExtensionType"/> function
        /// </summary>
        public ExtensionType MapToSource(DbExtensionType instance)
        {
            if (instance == null)
                return null;

            // Type.GetType returns null when the stored name cannot be resolved to a loadable
            // type, so ExtensionHandler can come back null even when the row holds a name. The
            // assembly-qualified form written by MapToTarget is what lets it find types outside
            // the calling assembly.
            ExtensionType retVal = new ExtensionType
            {
                Name = instance.Name,
                Uri = instance.Uri,
                ExtensionHandler = Type.GetType(instance.ExtensionHandler),
                Key = instance.Key,
            };
            // Key and CreatedByKey are taken over as they are, while the updated and obsoleted
            // values still go through a value check.
            if (instance.UpdatedByKey.HasValue)
                retVal.UpdatedByKey = instance.UpdatedByKey.Value;
            if (instance.UpdatedTime.HasValue)
                retVal.UpdatedTime = instance.UpdatedTime.Value;
            retVal.CreatedByKey = instance.CreatedByKey;
            if (instance.ObsoletedByKey.HasValue)
                retVal.ObsoletedByKey = instance.ObsoletedByKey.Value;
            retVal.CreationTime = instance.CreationTime;
            if (instance.ObsoletionTime.HasValue)
                retVal.ObsoletionTime = instance.ObsoletionTime.Value;

            return retVal;
        }
    }
}
