/*
 * Converts a TemplateDefinition to and from its DbTemplateDefinition persistence row, carrying the
 * key, Oid, name, mnemonic, description and the created, updated and obsoleted audit fields. Calls
 * that arrive through the non-generic IModelMapper methods pass an object. Those methods reject
 * null, cast the object to the expected type and pass it to the strongly typed MapToTarget or
 * MapToSource, where the fields are copied. Each call builds and returns a new object.
 */
using System;
using TormeRo.Core.Model;
using TormeRo.Core.Model.DataTypes;
using TormeRo.Core.Model.Map.Builder;
using TormeRo.Persistence.Data.Model.Concepts;
using TormeRo.Persistence.Data.Model.Extensibility;
namespace TormeRo.Persistence.Data.ModelMap
{
    /// <summary>
    /// Represents a model mapper between model <see cref="TemplateDefinition"/> and <see cref="DbTemplateDefinition"/>
    /// </summary>
    public sealed class TemplateDefinitionToDbTemplateDefinitionModelMapper : IModelMapper, IModelMapper<TemplateDefinition, DbTemplateDefinition>
    {

        TormeRo.Core.Model.Map.ModelMapper m_mapper = null;

        /// <summary>
        /// Creates the specified 
        /// </summary>
        public TemplateDefinitionToDbTemplateDefinitionModelMapper(TormeRo.Core.Model.Map.ModelMapper mapper)
        {
            this.m_mapper = mapper;
        }
        #region IModelMapper implementation

        /// <summary>
        /// Get the source type
        /// </summary>
        public Type SourceType { get { return typeof(TemplateDefinition); } }

        /// <summary>
        /// Gets the target type
        /// </summary>
        public Type TargetType { get { return typeof(DbTemplateDefinition); } }

        /// <summary>
        /// Map <see cref="DbTemplateDefinition"/> to <see cref="TemplateDefinition"/>
        /// </summary>
        public object MapToSource(object o)
        {
            // A null object throws ArgumentNullException here, while a null passed straight to the
            // typed overload returns null, so callers going through the untyped interface never
            // get null back.
            if (o == null)
                throw new ArgumentNullException(nameof(o));
            DbTemplateDefinition instance;
            try
            {
                // A wrong runtime type makes this cast throw, and it is rethrown as
                // ArgumentException naming the expected type, with the cast failure as the inner
                // exception.
                instance = (DbTemplateDefinition)o;
            }
            catch (Exception e)
            {
                throw new ArgumentException($"Expected instance of {typeof(DbTemplateDefinition)}", "instance", e);
            }
            return this.MapToSource(instance);
        }

        /// <summary>
        /// Map <see cref="TemplateDefinition"/> to <see cref="DbTemplateDefinition"/>
        /// </summary>
        public object MapToTarget(object o)
        {
            if (o == null)
                throw new ArgumentNullException(nameof(o));
            TemplateDefinition instance;
            try
            {
                // This is the same check as MapToSource in the other direction, so passing a
                // DbTemplateDefinition here ends in an ArgumentException that names
                // TemplateDefinition.
                instance = (TemplateDefinition)o;
            }
            catch (Exception e)
            {
                throw new ArgumentException($"Expected instance of {typeof(TemplateDefinition)}", "instance", e);
            }
            return this.MapToTarget(instance);
        }
        #endregion

        /// <summary>
        /// Map <see cref="TemplateDefinition"/> to <see cref="DbTemplateDefinition"/>
        /// </summary>
        public DbTemplateDefinition MapToTarget(TemplateDefinition instance)
        {
            if (instance == null)
                return null;
            var retVal = new DbTemplateDefinition();
            // Optional values move across only when present, so a TemplateDefinition with
            // UpdatedTime unset leaves the row's UpdatedTime at whatever a new
            // DbTemplateDefinition holds.
            if (instance.Key.HasValue)
            {
                retVal.Key = instance.Key.Value;
            }
            // Text fields are assigned as they are, null included, with no trimming or length
            // checks.
            retVal.Oid = instance.Oid;
            retVal.Name = instance.Name;
            retVal.Mnemonic = instance.Mnemonic;
            retVal.Description = instance.Description;
            if (instance.UpdatedByKey.HasValue)
            {
                retVal.UpdatedByKey = instance.UpdatedByKey.Value;
            }
            if (instance.UpdatedTime.HasValue)
            {
                retVal.UpdatedTime = instance.UpdatedTime.Value;
            }
            if (instance.CreatedByKey.HasValue)
            {
                retVal.CreatedByKey = instance.CreatedByKey.Value;
            }
            if (instance.ObsoletedByKey.HasValue)
            {
                retVal.ObsoletedByKey = instance.ObsoletedByKey.Value;
            }
            retVal.CreationTime = instance.CreationTime;
            if (instance.ObsoletionTime.HasValue)
            {
                retVal.ObsoletionTime = instance.ObsoletionTime.Value;
            }
            return retVal;
        }

        /// <summary>
        /// Map <see cref="DbTemplateDefinition"/> to <see cref="TemplateDefinition"/>
        /// </summary>
        public TemplateDefinition MapToSource(DbTemplateDefinition instance)
        {
            // A null row maps to null instead of throwing.
            if (instance == null)
                return null;
            var retVal = new TemplateDefinition();
            // Key and CreatedByKey go across without checks, while UpdatedByKey, UpdatedTime,
            // ObsoletedByKey and ObsoletionTime are read through HasValue, so an unset value on
            // the row leaves the model property untouched.
            retVal.Key = instance.Key;
            retVal.Oid = instance.Oid;
            retVal.Name = instance.Name;
            retVal.Mnemonic = instance.Mnemonic;
            retVal.Description = instance.Description;
            if (instance.UpdatedByKey.HasValue)
            {
                retVal.UpdatedByKey = instance.UpdatedByKey.Value;
            }
            if (instance.UpdatedTime.HasValue)
            {
                retVal.UpdatedTime = instance.UpdatedTime.Value;
            }
            retVal.CreatedByKey = instance.CreatedByKey;
            if (instance.ObsoletedByKey.HasValue)
            {
                retVal.ObsoletedByKey = instance.ObsoletedByKey.Value;
            }
            retVal.CreationTime = instance.CreationTime;
            if (instance.ObsoletionTime.HasValue)
            {
                retVal.ObsoletionTime = instance.ObsoletionTime.Value;
            }
            return retVal;
        }
    }
}
