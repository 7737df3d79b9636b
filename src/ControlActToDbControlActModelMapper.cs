/*
 * Maps control acts between the core ControlAct model and two row types, DbControlAct and
 * DbActVersion. The public typed overloads, and the untyped ones that forward to them, target
 * DbControlAct. Those overloads return a new instance for any non-null input and set none of its
 * properties. The explicit IModelMapper<ControlAct, DbActVersion> implementations carry all the
 * copying: concepts, times, keys, versioning and audit fields. They can only be reached through a
 * reference of that interface type. SourceType and TargetType report ControlAct and DbControlAct.
 */
using TormeRo.Core.Model;
using TormeRo.Core.Model.Acts;
using TormeRo.Core.Model.DataTypes;
using TormeRo.Core.Model.Entities;
using TormeRo.Core.Model.Map;
using TormeRo.Core.Model.Map.Builder;
using System;
using System.Linq;

namespace TormeRo.Persistence.Data.ModelMap
{
    /// <summary>
    /// Model map for control acts
    /// </summary>
    public sealed class ControlActToDbControlActModelMapper : IModelMapper, 
        IModelMapper<ControlAct, Model.Acts.DbControlAct>,
        IModelMapper<ControlAct, Model.Acts.DbActVersion>
    {
        /// <summary>
        /// Filled from the constructor argument and not read by the methods here.
        /// </summary>
        private ModelMapper m_mapper;

        /// <summary>
        /// Create mapper
        /// </summary>
        public ControlActToDbControlActModelMapper(ModelMapper mapper)
        {
            this.m_mapper = mapper;
        }

        /// <summary>
        /// Source type
        /// </summary>
        public Type SourceType => typeof(Core.Model.Acts.ControlAct);

        /// <summary>
        /// Target type
        /// </summary>
        public Type TargetType => typeof(Model.Acts.DbControlAct);

        /// <summary>
        /// Map target to source
        /// </summary>
        public object MapToSource(object o)
        {
            // Null throws ArgumentNullException, while the typed overloads return null.
            if (o == null)
                throw new ArgumentNullException(nameof(o));
            Model.Acts.DbControlAct obj;
            try
            {
                // A wrong runtime type fails this cast and is rethrown as an ArgumentException
                // naming DbControlAct, with the cast error inside.
                obj = (Model.Acts.DbControlAct)o;
            }
            catch (Exception e)
            {
                throw new ArgumentException(string.Format("Expected instance of {0}", typeof(Model.Acts.DbControlAct)), "instance", e);
            }
            // The static type DbControlAct binds this call to the public typed overload, not to
            // the DbActVersion one.
            return this.MapToSource(obj);
        }

        /// <summary>
        /// Map the source to the target
        /// </summary>
        public object MapToTarget(object o)
        {
            // Same null rule as MapToSource, and the public typed MapToTarget below is the
            // overload this reaches.
            if (o == null)
                throw new ArgumentNullException(nameof(o));
            Core.Model.Acts.ControlAct obj;
            try
            {
                obj = (Core.Model.Acts.ControlAct)o;
            }
            catch (Exception e)
            {
                throw new ArgumentException(string.Format("Expected instance of {0}", typeof(Core.Model.Acts.ControlAct)), "instance", e);
            }
            // Calls the public overload returning DbControlAct; the DbActVersion mapping is an
            // explicit interface member, so it is not a candidate here.
            return this.MapToTarget(obj);
        }

        /// <summary>
        /// Map <see cref="Core.Model.Acts.ControlAct" /> to <see cref="Model.Acts.DbControlAct"/>
        /// </summary>
        public Model.Acts.DbControlAct MapToTarget(Core.Model.Acts.ControlAct instance)
        {
            // Instance is unspecified
            if (instance == null)
                return null;
            
            // The DbControlAct is returned with only its constructor defaults.
            Model.Acts.DbControlAct retVal = new Model.Acts.DbControlAct();

            return retVal;
        }

        /// <summary>
        /// Map <see cref="Model.Acts.DbControlAct"/> to <see cref="Core.Model.Acts.ControlAct"/>
        /// </summary>
        public Core.Model.Acts.ControlAct MapToSource(Model.Acts.DbControlAct instance)
        {
            // Instance is unspecified
            if (instance == null)
                return null;

            // As in the other direction, the ControlAct is returned with only its constructor
            // defaults.
            var retVal = new Core.Model.Acts.ControlAct();
                    
            return retVal;
        }

        /// <summary>
        /// Map to target with version
        /// </summary>
        Model.Acts.DbActVersion IModelMapper<Core.Model.Acts.ControlAct, Model.Acts.DbActVersion>.MapToTarget(ControlAct instance)
        {
            // Instance is unspecified
            if (instance == null)
                return null;

            // Each guarded field below keeps the new row's initial value when the model's value is
            // null.
            var retVal = new Model.Acts.DbActVersion();
            // Example: a ControlAct with TemplateKey null and ClassConceptKey set writes only
            // ClassConceptKey, and the row's TemplateKey stays as constructed.
            if(instance.TemplateKey.HasValue)
            {
                retVal.TemplateKey = instance.TemplateKey.Value;
            }
            if(instance.ClassConceptKey.HasValue)
            {
                retVal.ClassConceptKey = instance.ClassConceptKey.Value;
            }
            if(instance.MoodConceptKey.HasValue)
            {
                retVal.MoodConceptKey = instance.MoodConceptKey.Value;
            }
            // IsNegated is copied with no condition.
            retVal.IsNegated = instance.IsNegated;
            // ActTime, StartTime and StopTime are each copied independently, so any mix of them
            // may be present.
            if(instance.ActTime.HasValue)
            {
                retVal.ActTime = instance.ActTime.Value;
            }
            if(instance.StartTime.HasValue)
            {
                retVal.StartTime = instance.StartTime.Value;
            }
            if(instance.StopTime.HasValue)
            {
                retVal.StopTime = instance.StopTime.Value;
            }
            if(instance.ReasonConceptKey.HasValue)
            {
                retVal.ReasonConceptKey = instance.ReasonConceptKey.Value;
            }
            if(instance.ObsoletionReasonKey.HasValue)
            {
                retVal.ObsoletionReasonKey = instance.ObsoletionReasonKey.Value;
            }
            if(instance.StatusConceptKey.HasValue)
            {
                retVal.StatusConceptKey = instance.StatusConceptKey.Value;
            }
            if(instance.TypeConceptKey.HasValue)
            {
                retVal.TypeConceptKey = instance.TypeConceptKey.Value;
            }
            if(instance.VersionKey.HasValue)
            {
                // VersionKey and Key are both copied when set, so the row carries the identity of
                // the act and of this version.
                retVal.VersionKey = instance.VersionKey.Value;
            }
            if(instance.Key.HasValue)
            {
                retVal.Key = instance.Key.Value;
            }
            if(instance.GeoTagKey.HasValue)
            {
                retVal.GeoTagKey = instance.GeoTagKey.Value;
            }
            if(instance.VersionSequence.HasValue)
            {
                // The model's VersionSequence is stored in the row's VersionSequenceId.
                retVal.VersionSequenceId = instance.VersionSequence.Value;
            }
            if(instance.PreviousVersionKey.HasValue)
            {
                // The model's PreviousVersionKey is stored in the row's ReplacesVersionKey.
                retVal.ReplacesVersionKey = instance.PreviousVersionKey.Value;
            }
            // IsHeadVersion is copied without a guard.
            retVal.IsHeadVersion = instance.IsHeadVersion;
            if(instance.CreatedByKey.HasValue)
            {
                retVal.CreatedByKey = instance.CreatedByKey.Value;
            }
            if(instance.ObsoletedByKey.HasValue)
            {
                retVal.ObsoletedByKey = instance.ObsoletedByKey.Value;
            }
            // CreationTime is copied with no condition, while ObsoletionTime is copied only when
            // it is set.
            retVal.CreationTime = instance.CreationTime;
            if(instance.ObsoletionTime.HasValue)
            {
                retVal.ObsoletionTime = instance.ObsoletionTime.Value;
            }
            return retVal;
        }

        /// <summary>
        /// Map from DB version table
        /// </summary>
        Core.Model.Acts.ControlAct IModelMapper<Core.Model.Acts.ControlAct, Model.Acts.DbActVersion>.MapToSource(Model.Acts.DbActVersion instance)
        {
            // Instance is unspecified
            if (instance == null)
                return null;

            // Fields not guarded below are assigned directly back to the model.
            var retVal = new Core.Model.Acts.ControlAct();
            if(instance.TemplateKey.HasValue)
            {
                retVal.TemplateKey = instance.TemplateKey.Value;
            }
            // ClassConceptKey and MoodConceptKey are assigned directly, unlike TemplateKey, which
            // is guarded.
            retVal.ClassConceptKey = instance.ClassConceptKey;
            retVal.MoodConceptKey = instance.MoodConceptKey;
            retVal.IsNegated = instance.IsNegated;
            if(instance.ActTime.HasValue)
            {
                retVal.ActTime = instance.ActTime.Value;
            }
            if(instance.StartTime.HasValue)
            {
                retVal.StartTime = instance.StartTime.Value;
            }
            if(instance.StopTime.HasValue)
            {
                retVal.StopTime = instance.StopTime.Value;
            }
            if(instance.ReasonConceptKey.HasValue)
            {
                retVal.ReasonConceptKey = instance.ReasonConceptKey.Value;
            }
            if(instance.ObsoletionReasonKey.HasValue)
            {
                retVal.ObsoletionReasonKey = instance.ObsoletionReasonKey.Value;
            }
            // StatusConceptKey, TypeConceptKey, VersionKey and Key are assigned straight back with
            // no HasValue test.
            retVal.StatusConceptKey = instance.StatusConceptKey;
            retVal.TypeConceptKey = instance.TypeConceptKey;
            retVal.VersionKey = instance.VersionKey;
            retVal.Key = instance.Key;
            if(instance.GeoTagKey.HasValue)
            {
                retVal.GeoTagKey = instance.GeoTagKey.Value;
            }
            if(instance.VersionSequenceId.HasValue)
            {
                // Reverses the rename, VersionSequenceId back to VersionSequence, only when the
                // column holds a value.
                retVal.VersionSequence = instance.VersionSequenceId.Value;
            }
            if(instance.ReplacesVersionKey.HasValue)
            {
                // ReplacesVersionKey becomes PreviousVersionKey again, so a null column leaves the
                // model's previous-version link as constructed.
                retVal.PreviousVersionKey = instance.ReplacesVersionKey.Value;
            }
            // IsHeadVersion and CreatedByKey come back unconditionally, and ObsoletedByKey is
            // copied only when it is set.
            retVal.IsHeadVersion = instance.IsHeadVersion;
            retVal.CreatedByKey = instance.CreatedByKey;
            if(instance.ObsoletedByKey.HasValue)
            {
                retVal.ObsoletedByKey = instance.ObsoletedByKey.Value;
            }
            // CreationTime is always copied, and ObsoletionTime only when the row has one.
            retVal.CreationTime = instance.CreationTime;
            if(instance.ObsoletionTime.HasValue)
            {
                retVal.ObsoletionTime = instance.ObsoletionTime.Value;
            }
            return retVal;
        }
    }
}
