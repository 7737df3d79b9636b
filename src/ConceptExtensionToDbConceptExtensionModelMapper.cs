/*
 * Translates concept extensions between the core ConceptExtension model and the DbConceptExtension
 * row in both directions. The untyped overloads check for null, cast, and forward to the typed
 * overloads. The typed overloads create a new object and copy each field across, renaming some as
 * they go. Nullable keys and sequence ids are written to the row only when present. In the reverse
 * direction, most values are assigned directly.
 */
using TormeRo.Core.Model;
using TormeRo.Core.Model.DataTypes;
using TormeRo.Core.Model.Entities;
using TormeRo.Core.Model.Map;
using TormeRo.Core.Model.Map.Builder;
using System;
using System.Collections.Generic;

namespace TormeRo.Persistence.Data.ModelMap
{
    /// <summary>
    /// Model map for concept extensions
    /// </summary>
    public sealed class ConceptExtensionToDbConceptExtensionModelMapper : IModelMapper, IModelMapper<ConceptExtension, Model.Extensibility.DbConceptExtension>
    {
        private ModelMapper m_mapper;

        /// <summary>
        /// Create mapper
        /// </summary>
        public ConceptExtensionToDbConceptExtensionModelMapper(ModelMapper mapper)
        {
            // The ModelMapper is stored here and is not read by any of the methods below.
            this.m_mapper = mapper;
        }

        /// <summary>
        /// Source type
        /// </summary>
        public Type SourceType => typeof(Core.Model.DataTypes.ConceptExtension);

        /// <summary>
        /// Target type
        /// </summary>
        public Type TargetType => typeof(Model.Extensibility.DbConceptExtension);

        /// <summary>
        /// Map target to source
        /// </summary>
        public object MapToSource(object o)
        {
            // Null throws ArgumentNullException here, but the typed overload simply returns null.
            if (o == null)
                throw new ArgumentNullException(nameof(o));
            Model.Extensibility.DbConceptExtension obj;
            try
            {
                // A wrong runtime type fails this cast, and the catch wraps the failure in an
                // ArgumentException with the expected type in its message.
                obj = (Model.Extensibility.DbConceptExtension)o;
            }
            catch (Exception e)
            {
                throw new ArgumentException(string.Format("Expected instance of {0}", typeof(Model.Extensibility.DbConceptExtension)), "instance", e);
            }
            // Because obj is statically DbConceptExtension, this call binds to the typed overload,
            // not to this method.
            return this.MapToSource(obj);
        }

        /// <summary>
        /// Map the source to the target
        /// </summary>
        public object MapToTarget(object o)
        {
            if (o == null)
                throw new ArgumentNullException(nameof(o));
            Core.Model.DataTypes.ConceptExtension obj;
            try
            {
                obj = (Core.Model.DataTypes.ConceptExtension)o;
            }
            catch (Exception e)
            {
                throw new ArgumentException(string.Format("Expected instance of {0}", typeof(Core.Model.DataTypes.ConceptExtension)), "instance", e);
            }
            return this.MapToTarget(obj);
        }

        /// <summary>
        /// Map <see cref="Core.Model.DataTypes.ConceptExtension" /> to <see cref="Model.Extensibility.DbConceptExtension"/>
        /// </summary>
        public Model.Extensibility.DbConceptExtension MapToTarget(Core.Model.DataTypes.ConceptExtension instance)
        {
            // Instance is unspecified
            if (instance == null)
                return null;
            
            // The new row keeps its constructor defaults for any field whose source value is null
            // below.
            Model.Extensibility.DbConceptExtension retVal = new Model.Extensibility.DbConceptExtension();
            if(instance.Key.HasValue)
            {
                retVal.Key = instance.Key.Value;
            }
            // The model's SourceEntityKey becomes the row's SourceKey.
            if(instance.SourceEntityKey.HasValue)
            {
                retVal.SourceKey = instance.SourceEntityKey.Value;
            }
            if(instance.ExtensionTypeKey.HasValue)
            {
                retVal.ExtensionTypeKey = instance.ExtensionTypeKey.Value;
            }
            // ExtensionValueData is copied into Value without a null check.
            retVal.Value = instance.ExtensionValueData;
            if(instance.EffectiveVersionSequenceId.HasValue)
            {
                // Inside the HasValue guard, GetValueOrDefault returns the same number that Value
                // would.
                retVal.EffectiveVersionSequenceId = instance.EffectiveVersionSequenceId.GetValueOrDefault();
            }
            // Example: a model with ObsoleteVersionSequenceId null leaves the row's obsolete id
            // untouched, while 7 is copied as 7.
            if(instance.ObsoleteVersionSequenceId.HasValue)
            {
                retVal.ObsoleteVersionSequenceId = instance.ObsoleteVersionSequenceId.Value;
            }
            return retVal;
        }

        /// <summary>
        /// Map <see cref="Model.Extensibility.DbConceptExtension"/> to <see cref="Core.Model.DataTypes.ConceptExtension"/>
        /// </summary>
        public Core.Model.DataTypes.ConceptExtension MapToSource(Model.Extensibility.DbConceptExtension instance)
        {
            // Instance is unspecified
            if (instance == null)
                return null;

            var retVal = new Core.Model.DataTypes.ConceptExtension();
            // Keys, the value data and the effective sequence id are assigned straight back
            // without guards, with SourceKey restored to SourceEntityKey.
            retVal.Key = instance.Key;
            retVal.SourceEntityKey = instance.SourceKey;
            retVal.ExtensionTypeKey = instance.ExtensionTypeKey;
            retVal.ExtensionValueData = instance.Value;
            retVal.EffectiveVersionSequenceId = instance.EffectiveVersionSequenceId;
            // Only the obsolete sequence id is guarded on the way back, so a null column leaves
            // the model's property as constructed.
            if(instance.ObsoleteVersionSequenceId.HasValue)
            {
                retVal.ObsoleteVersionSequenceId = instance.ObsoleteVersionSequenceId.Value;
            }
            return retVal;
        }
    }
}
