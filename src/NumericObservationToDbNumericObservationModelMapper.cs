/*
 * Splits a NumericObservation into a DbNumericObservation holding the numeric value, a
 * DbActVersion holding act and versioning fields, and a DbObservation holding interpretation and
 * value type, and rebuilds partial models from each. The class-typed methods and the object-based
 * entry points cover only the DbNumericObservation pairing. The other two pairings are explicit
 * interface implementations, reached by casting the mapper to the matching IModelMapper interface.
 * The model's VersionKey is the common link: it is written as VersionKey on the act version row
 * and as ParentKey on the other two. Each reverse mapping returns a new model populated from a
 * single record only.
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
    /// Represents a numeric observation mapper to database model
    /// </summary>
    /// <remarks>This is partial generated code.</remarks>
    /// <seealso cref="TormeRo.Core.Model.Map.Builder.IModelMapper{TormeRo.Core.Model.Acts.NumericObservation,TormeRo.Persistence.Data.Model.Acts.DbNumericObservation}" />
    /// <seealso cref="TormeRo.Core.Model.Map.Builder.IModelMapper{TormeRo.Core.Model.Acts.NumericObservation,TormeRo.Persistence.Data.Model.Acts.DbActVersion}" />
    /// <seealso cref="TormeRo.Core.Model.Map.Builder.IModelMapper{TormeRo.Core.Model.Acts.NumericObservation,TormeRo.Persistence.Data.Model.Acts.DbObservation}" />
    public sealed class NumericObservationToDbNumericObservationModelMapper : IModelMapper, IModelMapper<NumericObservation, DbNumericObservation>, IModelMapper<NumericObservation, DbActVersion>, IModelMapper<NumericObservation, DbObservation>
    {
		
		// Model mapper
        private ModelMapper m_mapper = null;

        /// <summary>
        /// Represents a class that is able to map <see cref="NumericObservation"/> to <see cref="DbNumericObservation"/>
        /// </summary>
        public NumericObservationToDbNumericObservationModelMapper(ModelMapper mapper)
        {
            // The mapper argument is kept exactly as passed, with no null check.
            this.m_mapper = mapper;
        }


        /// <summary>
        /// Type of object that this class maps from
        /// </summary>
        public Type SourceType
        {
            // These type properties name only NumericObservation and DbNumericObservation, so they
            // describe the pairing that the object-based methods use and not the DbActVersion or
            // DbObservation ones.
            get
            {
                return typeof(NumericObservation);
            }
        }
        /// <summary>
        /// Type of object that this class maps to
        /// </summary>
        public Type TargetType
        {
            get
            {
                return typeof(DbNumericObservation);
            }
        }

        /// <summary>
        /// Maps to source generic object
        /// </summary>
        public object MapToSource(object o) {
            // Null is rejected here with ArgumentNullException, whereas the typed overloads simply
            // return null.
            if(o == null) {
                throw new ArgumentNullException(nameof(o));
            }
            DbNumericObservation instance = null;
            // If the cast to DbNumericObservation fails, the InvalidCastException is kept as the
            // inner exception of an ArgumentException that states the expected type.
            try
            {
                instance = (DbNumericObservation)o;
            }
            catch(Exception e)
            {
                throw new ArgumentException(String.Format("Expected instance of {0}",typeof(DbNumericObservation) ), "instance",e);
            }
            // instance is statically a DbNumericObservation, so this calls the typed overload and
            // not this method again.
            return this.MapToSource(instance);
        }

		/// <summary>
        /// Maps to target generic object
        /// </summary>
        public object MapToTarget(object o) {
            // Null is refused in the same way as in the object-based MapToSource.
            if(o == null) {
                throw new ArgumentNullException(nameof(o));
            }
            NumericObservation instance = null;
            try
            {
                instance = (NumericObservation)o;
            }
            catch(Exception e)
            {
                throw new ArgumentException(String.Format("Expected instance of {0}",typeof(NumericObservation) ), "instance",e);
            }
            // Because the DbActVersion and DbObservation overloads are explicit interface members,
            // this call binds to the public typed overload and always returns a
            // DbNumericObservation.
            return this.MapToTarget(instance);
        }

		
        /// <summary>
        /// Map from the source object to the target object
        /// </summary>
        public DbNumericObservation MapToTarget(NumericObservation instance)
        {
            // A null model gives a null record rather than an exception.
            if (instance == null) return null;
            var retVal = new DbNumericObservation();
            // Value is nullable on the model and is unwrapped only when set. For example, a model
            // with Value set and VersionKey null produces a record whose Value is filled and whose
            // ParentKey keeps the value it was constructed with.
            if(instance.Value != null)
                 retVal.Value = instance.Value.Value;			
			// ParentKey is taken from VersionKey, matching the VersionKey written onto
			// DbActVersion by the act version mapping.
			if(instance.VersionKey != null)
                 retVal.ParentKey = instance.VersionKey.Value;			

            return retVal;
        }


        /// <summary>
        /// Maps a simple value on the object
        /// </summary>
        public NumericObservation MapToSource(DbNumericObservation instance)
        {
            if (instance == null) return null;
            var retVal = new NumericObservation();
             // Both fields are assigned straight across with no checks, and the rest of the
             // returned NumericObservation stays as constructed.
             retVal.Value = instance.Value; 	
             retVal.VersionKey = instance.ParentKey; 	

            return retVal;
        }
		/// <summary>
		/// Produces the act version row, holding the shared act and versioning fields. The numeric
		/// value, interpretation and value type are not carried here.
		/// </summary>
		DbActVersion IModelMapper<NumericObservation, DbActVersion>.MapToTarget(NumericObservation instance)
        {
            if (instance == null) return null;
            var retVal = new DbActVersion();
            if(instance.TemplateKey != null)
                 retVal.TemplateKey = instance.TemplateKey.Value;			
            if(instance.ClassConceptKey != null)
                 retVal.ClassConceptKey = instance.ClassConceptKey.Value;			
            if(instance.MoodConceptKey != null)
                 retVal.MoodConceptKey = instance.MoodConceptKey.Value;			
             // IsNegated, IsHeadVersion and CreationTime are assigned unconditionally, while the
             // nullable keys and times are unwrapped only when they hold a value, so an unset one
             // leaves the record's field untouched.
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
            // The sequence and the previous version key are renamed on the way into the database
            // record, becoming VersionSequenceId and ReplacesVersionKey; the reverse mapping
            // restores the model names.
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
        NumericObservation IModelMapper<NumericObservation, DbActVersion>.MapToSource(DbActVersion instance)
        {
            // The reverse mapping copies every act version field directly, so record defaults pass
            // into the model unchanged.
            if (instance == null) return null;
            var retVal = new NumericObservation();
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
		/// Produces the observation row, which is linked by the same VersionKey-derived ParentKey
		/// as DbNumericObservation.
		/// </summary>
		DbObservation IModelMapper<NumericObservation, DbObservation>.MapToTarget(NumericObservation instance)
        {
            if (instance == null) return null;
            var retVal = new DbObservation();
            if(instance.VersionKey != null)
                 retVal.ParentKey = instance.VersionKey.Value;			
            if(instance.InterpretationConceptKey != null)
                 retVal.InterpretationConceptKey = instance.InterpretationConceptKey.Value;			
             // ValueType is assigned with no null check.
             retVal.ValueType = instance.ValueType; 			

            return retVal;
        }

        /// <summary>
        /// Maps a simple value on the object
        /// </summary>
        NumericObservation IModelMapper<NumericObservation, DbObservation>.MapToSource(DbObservation instance)
        {
            // The rebuilt model holds only VersionKey, InterpretationConceptKey and ValueType,
            // taken from this one record.
            if (instance == null) return null;
            var retVal = new NumericObservation();
             retVal.VersionKey = instance.ParentKey; 	
             retVal.InterpretationConceptKey = instance.InterpretationConceptKey; 	
             retVal.ValueType = instance.ValueType; 	

            return retVal;
        }
    }
}
