/*
 * Converts a procedure model to and from a DbProcedure row holding the procedure-specific concept
 * keys and a DbActVersion row holding the shared act and version metadata. The untyped object
 * entry points guard against null and wrong types, then forward to the typed overloads. The
 * DbActVersion pair is implemented explicitly and so is reached only through an
 * IModelMapper<Procedure, DbActVersion> reference. The DbProcedure row is linked to the act
 * version through ParentKey, which carries the model's VersionKey both ways.
 */
using TormeRo.Core.Model.Acts;
using TormeRo.Core.Model.Map;
using TormeRo.Core.Model.Map.Builder;
using TormeRo.Persistence.Data.Model;
using TormeRo.Persistence.Data.Model.Acts;
using System;

namespace TormeRo.Persistence.Data.ModelMap
{
    /// <summary>
    /// Represents a model mapper for PRocedure objects.
    /// </summary>
    public sealed class ProcedureToDbProcedureModelMapper : IModelMapper, IModelMapper<Procedure, DbProcedure>, IModelMapper<Procedure, DbActVersion>
    {
        private ModelMapper m_mapper;

        public ProcedureToDbProcedureModelMapper(ModelMapper mapper)
        {
            this.m_mapper = mapper;
        }

        /// <summary>
        /// The reported types name only the Procedure/DbProcedure pair, so the object-based methods
        /// convert only that pair and never reach the DbActVersion overloads.
        /// </summary>
        public Type SourceType => typeof(Procedure);

        public Type TargetType => typeof(DbProcedure);

        /// <summary>
        /// Throws ArgumentNullException on null, where the typed overload would return null; a
        /// non-DbProcedure argument fails the cast and comes back as an ArgumentException naming
        /// "instance", with the cast error as inner exception.
        /// </summary>
        public object MapToSource(object o)
        {
            if (o == null) throw new ArgumentNullException(nameof(o));
            DbProcedure source;
            try
            {
                source = (DbProcedure)o;
            }
            catch (Exception e)
            {
                throw new ArgumentException($"Expected instance of {typeof(DbProcedure)}", "instance", e);
            }
            // The statically typed DbProcedure variable makes the compiler pick the public typed
            // overload, so this does not recurse.
            return this.MapToSource(source);
        }

        /// <summary>
        /// Same checks in the model-to-row direction, with a wrong type reported against Procedure.
        /// </summary>
        public object MapToTarget(object o)
        {
            if (o == null) throw new ArgumentNullException(nameof(o));
            Procedure target;
            try
            {
                target = (Procedure)o;
            }
            catch (Exception e)
            {
                throw new ArgumentException($"Expected instance of {typeof(Procedure)}", "instance", e);
            }
            return this.MapToTarget(target);
        }

        /// <summary>
        /// Writes only ParentKey and the three procedure concept keys; all act-level fields need
        /// the DbActVersion conversion.
        /// </summary>
        public DbProcedure MapToTarget(Procedure instance)
        {
            if (instance == null) return null;
            var retVal = new DbProcedure();
            // A procedure with no version key yet leaves ParentKey at the new row's default.
            if (instance.VersionKey.HasValue)
            {
                retVal.ParentKey = instance.VersionKey.Value;
            }

            // Key names gain a Concept infix on the row side, for example MethodKey becomes
            // MethodConceptKey; the values are assigned without .Value, and an absent key leaves
            // the row's default.
            if (instance.MethodKey != null)
            {
                retVal.MethodConceptKey = instance.MethodKey;
            }
            if (instance.ApproachSiteKey != null)
            {
                retVal.ApproachSiteConceptKey = instance.ApproachSiteKey;
            }
            if (instance.TargetSiteKey != null)
            {
                retVal.TargetSiteConceptKey = instance.TargetSiteKey;
            }
            return retVal;
        }

        /// <summary>
        /// Creates a new Procedure with VersionKey taken from ParentKey and the three concept keys
        /// renamed back; act-level fields remain unset on this object.
        /// </summary>
        public Procedure MapToSource(DbProcedure instance)
        {
            if (instance == null) return null;
            var retVal = new Procedure()
            {
                VersionKey = instance.ParentKey
            };
            // The reverse renaming must mirror MapToTarget exactly, or a stored method, approach
            // site or target site would be lost on the way back.
            if (instance.MethodConceptKey != null)
            {
                retVal.MethodKey = instance.MethodConceptKey;
            }
            if (instance.ApproachSiteConceptKey != null)
            {
                retVal.ApproachSiteKey = instance.ApproachSiteConceptKey;
            }
            if (instance.TargetSiteConceptKey != null)
            {
                retVal.TargetSiteKey = instance.TargetSiteConceptKey;
            }
            return retVal;
        }

        /// <summary>
        /// Copies act and version metadata into a new DbActVersion; each nullable model value is
        /// unwrapped only when present, and a missing one keeps the row's default.
        /// </summary>
        DbActVersion IModelMapper<Procedure, DbActVersion>.MapToTarget(Procedure instance)
        {
            if (instance == null) return null;
            var retVal = new DbActVersion();
            if (instance.TemplateKey != null)
            {
                retVal.TemplateKey = instance.TemplateKey.Value;
            }
            if (instance.ClassConceptKey != null)
            {
                retVal.ClassConceptKey = instance.ClassConceptKey.Value;
            }
            if (instance.MoodConceptKey != null)
            {
                retVal.MoodConceptKey = instance.MoodConceptKey.Value;
            }
            // IsNegated, IsHeadVersion and CreationTime are copied without a presence check, so
            // the model's current value is always written.
            retVal.IsNegated = instance.IsNegated;
            if (instance.ActTime != null)
            {
                retVal.ActTime = instance.ActTime.Value;
            }
            if (instance.StartTime != null)
            {
                retVal.StartTime = instance.StartTime.Value;
            }
            if (instance.StopTime != null)
            {
                retVal.StopTime = instance.StopTime.Value;
            }
            if (instance.ReasonConceptKey != null)
            {
                retVal.ReasonConceptKey = instance.ReasonConceptKey.Value;
            }
            if (instance.ObsoletionReasonKey != null)
            {
                retVal.ObsoletionReasonKey = instance.ObsoletionReasonKey.Value;
            }
            if (instance.StatusConceptKey != null)
            {
                retVal.StatusConceptKey = instance.StatusConceptKey.Value;
            }

            if (instance.TypeConceptKey != null)
            {
                retVal.TypeConceptKey = instance.TypeConceptKey.Value;
            }

            if (instance.VersionKey != null)
            {
                retVal.VersionKey = instance.VersionKey.Value;
            }

            if (instance.Key != null)
            {
                retVal.Key = instance.Key.Value;
            }

            if (instance.GeoTagKey != null)
            {
                retVal.GeoTagKey = instance.GeoTagKey.Value;
            }

            // VersionSequence and PreviousVersionKey are stored as VersionSequenceId and
            // ReplacesVersionKey; the reverse conversion maps them back under their model names.
            if (instance.VersionSequence != null)
            {
                retVal.VersionSequenceId = instance.VersionSequence.Value;
            }

            if (instance.PreviousVersionKey != null)
            {
                retVal.ReplacesVersionKey = instance.PreviousVersionKey.Value;
            }

            retVal.IsHeadVersion = instance.IsHeadVersion;

            if (instance.CreatedByKey != null)
            {
                retVal.CreatedByKey = instance.CreatedByKey.Value;
            }

            if (instance.ObsoletedByKey != null)
            {
                retVal.ObsoletedByKey = instance.ObsoletedByKey.Value;
            }

            retVal.CreationTime = instance.CreationTime;

            if (instance.ObsoletionTime != null)
            {
                retVal.ObsoletionTime = instance.ObsoletionTime.Value;
            }
            return retVal;
        }

        /// <summary>
        /// Produces a Procedure holding only act-level data; the method, approach site and target
        /// site keys come from MapToSource(DbProcedure).
        /// </summary>
        Procedure IModelMapper<Procedure, DbActVersion>.MapToSource(DbActVersion instance)
        {
            if (instance == null) return null;
            var retVal = new Procedure();
            if (instance.TemplateKey != null)
            {
                retVal.TemplateKey = instance.TemplateKey.Value;
            }

            // Class, mood, status, type, version, key and creator values are assigned straight
            // across with no presence check, while the other optional fields are copied only when
            // present.
            retVal.ClassConceptKey = instance.ClassConceptKey;
            retVal.MoodConceptKey = instance.MoodConceptKey;
            retVal.IsNegated = instance.IsNegated;
            if (instance.ActTime != null)
            {
                retVal.ActTime = instance.ActTime.Value;
            }

            if (instance.StartTime != null)
            {
                retVal.StartTime = instance.StartTime.Value;
            }

            if (instance.StopTime != null)
            {
                retVal.StopTime = instance.StopTime.Value;
            }

            if (instance.ReasonConceptKey != null)
            {
                retVal.ReasonConceptKey = instance.ReasonConceptKey.Value;
            }

            if (instance.ObsoletionReasonKey != null)
            {
                retVal.ObsoletionReasonKey = instance.ObsoletionReasonKey.Value;
            }

            retVal.StatusConceptKey = instance.StatusConceptKey;
            retVal.TypeConceptKey = instance.TypeConceptKey;
            retVal.VersionKey = instance.VersionKey;
            retVal.Key = instance.Key;
            if (instance.GeoTagKey != null)
            {
                retVal.GeoTagKey = instance.GeoTagKey.Value;
            }

            // The row's VersionSequenceId and ReplacesVersionKey return as VersionSequence and
            // PreviousVersionKey, undoing the renaming done in MapToTarget.
            if (instance.VersionSequenceId != null)
            {
                retVal.VersionSequence = instance.VersionSequenceId.Value;
            }

            if (instance.ReplacesVersionKey != null)
            {
                retVal.PreviousVersionKey = instance.ReplacesVersionKey.Value;
            }

            retVal.IsHeadVersion = instance.IsHeadVersion;
            retVal.CreatedByKey = instance.CreatedByKey;
            if (instance.ObsoletedByKey != null)
            {
                retVal.ObsoletedByKey = instance.ObsoletedByKey.Value;
            }

            retVal.CreationTime = instance.CreationTime;

            // ObsoletionTime is set only when the row has one, so a current procedure version
            // leaves the model's value unset.
            if (instance.ObsoletionTime != null)
            {
                retVal.ObsoletionTime = instance.ObsoletionTime.Value;
            }

            return retVal;
        }
    }
}
