/*
 * Converts a CodedObservation into three separate database records and back: a DbCodedObservation
 * holding the coded value, a DbActVersion holding the act version fields, and a DbObservation
 * holding the observation fields. Each record has its own mapping pair. The DbActVersion and
 * DbObservation pairs are explicit interface implementations, so a caller must hold the mapper as
 * IModelMapper<CodedObservation, DbActVersion> or IModelMapper<CodedObservation, DbObservation> to
 * reach them. The model's VersionKey becomes VersionKey on DbActVersion and ParentKey on both
 * other records, which ties the three rows to one version. Mapping back from any one record fills
 * only the fields that record carries and leaves the rest of the new CodedObservation as
 * constructed.
 */
using System;

using System.Linq;


using TormeRo.Core.Model;
using TormeRo.Core.Model.Map.Builder;
using TormeRo.Core.Model.Acts;
using TormeRo.Core.Model.Entities;
using TormeRo.Core.Model.DataTypes;

using TormeRo.Core.Model.Security;
using TormeRo.Persistence.Data.Model.Acts;
using TormeRo.Persistence.Data.Model.Entities;
using TormeRo.Persistence.Data.Model.Concepts;
using TormeRo.Core.Model.Map;

namespace TormeRo.Persistence.Data.ModelMap
{   
	/// <summary>
    /// Represents a coded observation mapper to database model
    /// </summary>
    /// <remarks>This is partial generated code.</remarks>
    /// <seealso cref="TormeRo.Core.Model.Map.Builder.IModelMapper{TormeRo.Core.Model.Acts.CodedObservation,TormeRo.Persistence.Data.Model.Acts.DbCodedObservation}" />
    /// <seealso cref="TormeRo.Core.Model.Map.Builder.IModelMapper{TormeRo.Core.Model.Acts.CodedObservation,TormeRo.Persistence.Data.Model.Acts.DbActVersion}" />
    /// <seealso cref="TormeRo.Core.Model.Map.Builder.IModelMapper{TormeRo.Core.Model.Acts.CodedObservation,TormeRo.Persistence.Data.Model.Acts.DbObservation}" />
    public sealed class CodedObservationToDbCodedObservationModelMapper : IModelMapper, IModelMapper<CodedObservation, DbCodedObservation>, IModelMapper<CodedObservation, DbActVersion>, IModelMapper<CodedObservation, DbObservation>
    {
		
		// Model mapper
        private ModelMapper m_mapper = null;

        /// <summary>
        /// Represents a class that is able to map <see cref="CodedObservation"/> to <see cref="DbCodedObservation"/>
        /// </summary>
        public CodedObservationToDbCodedObservationModelMapper(ModelMapper mapper)
        {
            // Stores the mapper as given; the constructor accepts a null argument without checking
            // it.
            this.m_mapper = mapper;
        }


        /// <summary>
        /// Type of object that this class maps from
        /// </summary>
        public Type SourceType
        {
            // SourceType and TargetType describe only the DbCodedObservation pairing, which is the
            // one the object-based methods use; the DbActVersion and DbObservation pairings are
            // not reflected here.
            get
            {
                return typeof(CodedObservation);
            }
        }
        /// <summary>
        /// Type of object that this class maps to
        /// </summary>
        public Type TargetType
        {
            get
            {
                return typeof(DbCodedObservation);
            }
        }

        /// <summary>
        /// Maps to source generic object
        /// </summary>
        public object MapToSource(object o) {
            // Unlike the typed overloads, which return null for null input, the object-based entry
            // points reject null with ArgumentNullException.
            if(o == null) {
                throw new ArgumentNullException(nameof(o));
            }
            DbCodedObservation instance = null;
            // Any object that does not cast to DbCodedObservation raises InvalidCastException
            // here. That exception is wrapped in an ArgumentException that names the expected type
            // and keeps the original as its inner exception.
            try
            {
                instance = (DbCodedObservation)o;
            }
            catch(Exception e)
            {
                throw new ArgumentException(String.Format("Expected instance of {0}",typeof(DbCodedObservation) ), "instance",e);
            }
            // instance is typed as DbCodedObservation, so overload resolution picks the typed
            // MapToSource and does not recurse.
            return this.MapToSource(instance);
        }

		/// <summary>
        /// Maps to target generic object
        /// </summary>
        public object MapToTarget(object o) {
            if(o == null) {
                throw new ArgumentNullException(nameof(o));
            }
            CodedObservation instance = null;
            try
            {
                instance = (CodedObservation)o;
            }
            catch(Exception e)
            {
                throw new ArgumentException(String.Format("Expected instance of {0}",typeof(CodedObservation) ), "instance",e);
            }
            // The public typed overload is the only MapToTarget reachable through this, because
            // the DbActVersion and DbObservation versions are explicit interface implementations.
            // The object path therefore always produces a DbCodedObservation and does not recurse.
            return this.MapToTarget(instance);
        }

		
        /// <summary>
        /// Map from the source object to the target object
        /// </summary>
        public DbCodedObservation MapToTarget(CodedObservation instance)
        {
            // A null model yields a null record without throwing.
            if (instance == null) return null;
            var retVal = new DbCodedObservation();
            // Each nullable key is copied through .Value only when it has a value; otherwise the
            // new record keeps the field as constructed. For example, with ValueKey set and
            // VersionKey null, Value receives the key and ParentKey is left unchanged.
            if(instance.ValueKey != null)
                 retVal.Value = instance.ValueKey.Value;			
            // ParentKey receives the model's VersionKey, the same key that the DbActVersion
            // mapping stores as VersionKey, linking the coded value row to its act version row.
            if(instance.VersionKey != null)
                 retVal.ParentKey = instance.VersionKey.Value;			

            return retVal;
        }


        /// <summary>
        /// Maps a simple value on the object
        /// </summary>
        public CodedObservation MapToSource(DbCodedObservation instance)
        {
            if (instance == null) return null;
            var retVal = new CodedObservation();
             // The reverse direction assigns without null checks: Value goes back into ValueKey
             // and ParentKey into VersionKey, and nothing else on the returned CodedObservation is
             // set.
             retVal.ValueKey = instance.Value; 	
             retVal.VersionKey = instance.ParentKey; 	

            return retVal;
        }
		/// <summary>
		/// Builds the act version record. It carries the shared act and versioning fields but
		/// neither the coded value nor the interpretation or value type.
		/// </summary>
		DbActVersion IModelMapper<CodedObservation, DbActVersion>.MapToTarget(CodedObservation instance)
        {
            if (instance == null) return null;
            var retVal = new DbActVersion();
            if(instance.TemplateKey != null)
                 retVal.TemplateKey = instance.TemplateKey.Value;			
            if(instance.ClassConceptKey != null)
                 retVal.ClassConceptKey = instance.ClassConceptKey.Value;			
            if(instance.MoodConceptKey != null)
                 retVal.MoodConceptKey = instance.MoodConceptKey.Value;			
             // IsNegated, IsHeadVersion and CreationTime are copied without a null check, unlike
             // the optional keys and times around them, which are copied only when set.
             retVal.IsNegated = instance.IsNegated; 			
            if(instance.ActTime != null)
                 retVal.ActTime = instance.ActTime.Value;			
            if(instance.StartTime != null)
                 retVal.StartTime = instance.StartTime.Value;			
            if(instance.StopTime != null)
                 retVal.StopTime = instance.StopTime.Value;			
            if(instance.ReasonConceptKey != null)
                 retVal.ReasonConceptKey = instance.ReasonConceptKey.Value;			
            if(instance.ObsoletionReasonKey != null)
                 retVal.ObsoletionReasonKey = instance.ObsoletionReasonKey.Value;			
            if(instance.StatusConceptKey != null)
                 retVal.StatusConceptKey = instance.StatusConceptKey.Value;			
            if(instance.TypeConceptKey != null)
                 retVal.TypeConceptKey = instance.TypeConceptKey.Value;			
            if(instance.VersionKey != null)
                 retVal.VersionKey = instance.VersionKey.Value;			
            if(instance.Key != null)
                 retVal.Key = instance.Key.Value;			
            if(instance.GeoTagKey != null)
                 retVal.GeoTagKey = instance.GeoTagKey.Value;			
            // Two fields change name in this mapping: VersionSequence is stored as
            // VersionSequenceId and PreviousVersionKey as ReplacesVersionKey. The reverse method
            // maps them back under the model names.
            if(instance.VersionSequence != null)
                 retVal.VersionSequenceId = instance.VersionSequence.Value;			
            if(instance.PreviousVersionKey != null)
                 retVal.ReplacesVersionKey = instance.PreviousVersionKey.Value;			
             retVal.IsHeadVersion = instance.IsHeadVersion; 			
            if(instance.CreatedByKey != null)
                 retVal.CreatedByKey = instance.CreatedByKey.Value;			
            if(instance.ObsoletedByKey != null)
                 retVal.ObsoletedByKey = instance.ObsoletedByKey.Value;			
             retVal.CreationTime = instance.CreationTime; 			
            if(instance.ObsoletionTime != null)
                 retVal.ObsoletionTime = instance.ObsoletionTime.Value;			

            return retVal;
        }

        /// <summary>
        /// Maps a simple value on the object
        /// </summary>
        CodedObservation IModelMapper<CodedObservation, DbActVersion>.MapToSource(DbActVersion instance)
        {
            // Every field read from the record is assigned directly, so whatever values the
            // DbActVersion holds, defaults included, all land on the new model.
            if (instance == null) return null;
            var retVal = new CodedObservation();
             retVal.TemplateKey = instance.TemplateKey; 	
             retVal.ClassConceptKey = instance.ClassConceptKey; 	
             retVal.MoodConceptKey = instance.MoodConceptKey; 	
             retVal.IsNegated = instance.IsNegated; 	
             retVal.ActTime = instance.ActTime; 	
             retVal.StartTime = instance.StartTime; 	
             retVal.StopTime = instance.StopTime; 	
             retVal.ReasonConceptKey = instance.ReasonConceptKey; 	
             retVal.ObsoletionReasonKey = instance.ObsoletionReasonKey; 	
             retVal.StatusConceptKey = instance.StatusConceptKey; 	
             retVal.TypeConceptKey = instance.TypeConceptKey; 	
             retVal.VersionKey = instance.VersionKey; 	
             retVal.Key = instance.Key; 	
             retVal.GeoTagKey = instance.GeoTagKey; 	
             retVal.VersionSequence = instance.VersionSequenceId; 	
             retVal.PreviousVersionKey = instance.ReplacesVersionKey; 	
             retVal.IsHeadVersion = instance.IsHeadVersion; 	
             retVal.CreatedByKey = instance.CreatedByKey; 	
             retVal.ObsoletedByKey = instance.ObsoletedByKey; 	
             retVal.CreationTime = instance.CreationTime; 	
             retVal.ObsoletionTime = instance.ObsoletionTime; 	

            return retVal;
        }
		/// <summary>
		/// Builds the observation record. Like DbCodedObservation, it takes its ParentKey from the
		/// model's VersionKey.
		/// </summary>
		DbObservation IModelMapper<CodedObservation, DbObservation>.MapToTarget(CodedObservation instance)
        {
            if (instance == null) return null;
            var retVal = new DbObservation();
            if(instance.VersionKey != null)
                 retVal.ParentKey = instance.VersionKey.Value;			
            if(instance.InterpretationConceptKey != null)
                 retVal.InterpretationConceptKey = instance.InterpretationConceptKey.Value;			
             // ValueType is copied as is, with no null check.
             retVal.ValueType = instance.ValueType; 			

            return retVal;
        }

        /// <summary>
        /// Maps a simple value on the object
        /// </summary>
        CodedObservation IModelMapper<CodedObservation, DbObservation>.MapToSource(DbObservation instance)
        {
            // Only VersionKey, InterpretationConceptKey and ValueType are restored; this method
            // does not merge its result with what the other two MapToSource methods produce.
            if (instance == null) return null;
            var retVal = new CodedObservation();
             retVal.VersionKey = instance.ParentKey; 	
             retVal.InterpretationConceptKey = instance.InterpretationConceptKey; 	
             retVal.ValueType = instance.ValueType; 	

            return retVal;
        }
    }
}
