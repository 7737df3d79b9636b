/*
 * Converts concept tags between the core ConceptTag model and the DbConceptTag row in both
 * directions. The untyped overloads reject null, cast the argument, and then call the typed
 * overloads. The typed overloads copy fields one at a time into a new instance. When going to the
 * row, nullable keys and the obsoletion time are copied only if set. CreationTime, TagKey and
 * Value are always copied. The ModelMapper from the constructor is only stored.
 */
using TormeRo.Core.Model;
using TormeRo.Core.Model.DataTypes;
using TormeRo.Core.Model.Entities;
using TormeRo.Core.Model.Map;
using TormeRo.Core.Model.Map.Builder;
using System;

namespace TormeRo.Persistence.Data.ModelMap
{
    /// <summary>
    /// Model map for concept tags
    /// </summary>
    public sealed class ConceptTagToDbConceptTagModelMapper : IModelMapper, IModelMapper<ConceptTag, Model.Extensibility.DbConceptTag>
    {
        private ModelMapper m_mapper;

        /// <summary>
        /// Create mapper
        /// </summary>
        public ConceptTagToDbConceptTagModelMapper(ModelMapper mapper)
        {
            this.m_mapper = mapper;
        }

        /// <summary>
        /// Source type
        /// </summary>
        public Type SourceType => typeof(Core.Model.DataTypes.ConceptTag);

        /// <summary>
        /// Target type
        /// </summary>
        public Type TargetType => typeof(Model.Extensibility.DbConceptTag);

        /// <summary>
        /// Map target to source
        /// </summary>
        public object MapToSource(object o)
        {
            // The untyped entry point throws on null, unlike the typed overload, which returns
            // null.
            if (o == null)
                throw new ArgumentNullException(nameof(o));
            Model.Extensibility.DbConceptTag obj;
            try
            {
                // A failed cast surfaces as an ArgumentException that names the expected
                // DbConceptTag type and keeps the cast error as inner exception.
                obj = (Model.Extensibility.DbConceptTag)o;
            }
            catch (Exception e)
            {
                throw new ArgumentException(string.Format("Expected instance of {0}", typeof(Model.Extensibility.DbConceptTag)), "instance", e);
            }
            // obj's static type selects the typed MapToSource overload, so there is no recursion.
            return this.MapToSource(obj);
        }

        /// <summary>
        /// Map the source to the target
        /// </summary>
        public object MapToTarget(object o)
        {
            if (o == null)
                throw new ArgumentNullException(nameof(o));
            Core.Model.DataTypes.ConceptTag obj;
            try
            {
                obj = (Core.Model.DataTypes.ConceptTag)o;
            }
            catch (Exception e)
            {
                throw new ArgumentException(string.Format("Expected instance of {0}", typeof(Core.Model.DataTypes.ConceptTag)), "instance", e);
            }
            return this.MapToTarget(obj);
        }

        /// <summary>
        /// Map <see cref="Core.Model.DataTypes.ConceptTag" /> to <see cref="Model.Extensibility.DbConceptTag"/>
        /// </summary>
        public Model.Extensibility.DbConceptTag MapToTarget(Core.Model.DataTypes.ConceptTag instance)
        {
            // Instance is unspecified
            if (instance == null)
                return null;
            
            // The row starts from constructor defaults, and each guarded field below keeps that
            // default when the model value is null.
            Model.Extensibility.DbConceptTag retVal = new Model.Extensibility.DbConceptTag();
            if(instance.SourceEntityKey.HasValue)
            {
                // The model's SourceEntityKey is stored in the row's SourceKey.
                retVal.SourceKey = instance.SourceEntityKey.Value;
            }
            if(instance.Key.HasValue)
            {
                retVal.Key = instance.Key.Value;
            }
            if(instance.CreatedByKey.HasValue)
            {
                retVal.CreatedByKey = instance.CreatedByKey.Value;
            }
            // CreationTime is copied with no condition.
            retVal.CreationTime = instance.CreationTime;
            // Obsoletion data is written only when present, e.g. a live tag with no ObsoletionTime
            // leaves the row's ObsoletionTime at its initial value.
            if(instance.ObsoletedByKey.HasValue)
            {
                retVal.ObsoletedByKey = instance.ObsoletedByKey.Value;
            }
            if(instance.ObsoletionTime.HasValue)
            {
                retVal.ObsoletionTime = instance.ObsoletionTime.Value;
            }
            // TagKey and Value are copied as they are, including null strings.
            retVal.TagKey = instance.TagKey;
            retVal.Value = instance.Value;
            return retVal;
        }

        /// <summary>
        /// Map <see cref="Model.Extensibility.DbConceptTag"/> to <see cref="Core.Model.DataTypes.ConceptTag"/>
        /// </summary>
        public Core.Model.DataTypes.ConceptTag MapToSource(Model.Extensibility.DbConceptTag instance)
        {
            // Instance is unspecified
            if (instance == null)
                return null;

            var retVal = new Core.Model.DataTypes.ConceptTag();
            // SourceKey, Key, CreatedByKey and CreationTime are assigned directly back to the
            // model.
            retVal.SourceEntityKey = instance.SourceKey;
            retVal.Key = instance.Key;
            retVal.CreatedByKey = instance.CreatedByKey;
            retVal.CreationTime = instance.CreationTime;
            // The obsoletion fields stay guarded on the way back, so null columns leave the
            // model's properties as constructed.
            if(instance.ObsoletedByKey.HasValue)
            {
                retVal.ObsoletedByKey = instance.ObsoletedByKey.Value;
            }
            if(instance.ObsoletionTime.HasValue)
            {
                retVal.ObsoletionTime = instance.ObsoletionTime.Value;
            }
            retVal.TagKey = instance.TagKey;
            retVal.Value = instance.Value;
            return retVal;
        }
    }
}
