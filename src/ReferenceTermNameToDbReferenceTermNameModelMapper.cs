/*
 * Converts reference term display names in both directions between the core ReferenceTermName type
 * and the DbReferenceTermName row. The object-typed entry points reject null, cast and delegate to
 * the typed overloads, which return null for null input. Property names differ across the layers:
 * SourceEntityKey pairs with SourceKey, Language with LanguageCode, and Name with Value. Toward
 * the row, nullable values are copied only when present. Toward the domain, only the obsoletion
 * values are checked.
 */
using TormeRo.Core.Model.Map.Builder;
using TormeRo.Persistence.Data.Model.Concepts;
using System;

namespace TormeRo.Persistence.Data.ModelMap
{
    /// <summary>
	/// Represents a model mapper
	/// </summary>
    public sealed class ReferenceTermNameToDbReferenceTermNameModelMapper : IModelMapper<TormeRo.Core.Model.DataTypes.ReferenceTermName, TormeRo.Persistence.Data.Model.Concepts.DbReferenceTermName>
    {

        private TormeRo.Core.Model.Map.ModelMapper m_mapper;

        public ReferenceTermNameToDbReferenceTermNameModelMapper(TormeRo.Core.Model.Map.ModelMapper mapper)
        {
            // Stores the supplied mapper as given; no check is made.
            this.m_mapper = mapper;
        }

        /// <summary>
        /// Get the source type
        /// </summary>
        public Type SourceType
        {
            // The domain name type is the source side of the mapping.
            get { return typeof(TormeRo.Core.Model.DataTypes.ReferenceTermName); }
        }

        /// <summary>
        /// Target type
        /// </summary>
        public Type TargetType
        {
            // The row type is the target side of the mapping.
            get { return typeof(TormeRo.Persistence.Data.Model.Concepts.DbReferenceTermName); }
        }

        /// <summary>
        /// Map to the source
        /// </summary>
        public object MapToSource(object o)
        {
            // Rejects null with an exception; the typed overload instead returns null.
            if (o == null)
                throw new ArgumentNullException(nameof(o));
            TormeRo.Persistence.Data.Model.Concepts.DbReferenceTermName obj = null;
            
            try
            {
                // A wrong type throws at the cast and is rethrown below as an ArgumentException
                // naming DbReferenceTermName, with the cast failure kept as the inner exception.
                obj = (TormeRo.Persistence.Data.Model.Concepts.DbReferenceTermName)o;
            }
            catch (Exception e)
            {
                throw new ArgumentException(string.Format("Expected instance of {0}", typeof(TormeRo.Persistence.Data.Model.Concepts.DbReferenceTermName)), "instance", e);
            }
            // obj's static type selects the typed overload, so there is no recursion.
            return this.MapToSource(obj);
        }

        /// <summary>
        /// Map to the target
        /// </summary>
        public object MapToTarget(object o)
        {
            if (o == null)
                throw new ArgumentNullException(nameof(o));
            TormeRo.Core.Model.DataTypes.ReferenceTermName obj = null;
            
            try
            {
                // Same cast-and-wrap handling for the domain type.
                obj = (TormeRo.Core.Model.DataTypes.ReferenceTermName)o;
            }
            catch (Exception e)
            {
                throw new ArgumentException(string.Format("Expected instance of {0}", typeof(TormeRo.Core.Model.DataTypes.ReferenceTermName)), "instance", e);
            }
            // Delegates to the typed MapToTarget.
            return this.MapToTarget(obj);
        }

        /// <summary>
		/// Map to target
		/// </summary>
		public TormeRo.Persistence.Data.Model.Concepts.DbReferenceTermName MapToTarget(TormeRo.Core.Model.DataTypes.ReferenceTermName instance)
        {
            // Null input yields a null row.
            if(instance == null)
                return default(TormeRo.Persistence.Data.Model.Concepts.DbReferenceTermName);
            var retVal = new TormeRo.Persistence.Data.Model.Concepts.DbReferenceTermName();
            // Key, source and creator are copied only when present; absent ones leave the row's
            // constructed values.
            if(instance.Key.HasValue)
                retVal.Key = instance.Key.Value;
            if(instance.SourceEntityKey.HasValue)
                retVal.SourceKey = instance.SourceEntityKey.Value;
            if(instance.CreatedByKey.HasValue)
                retVal.CreatedByKey = instance.CreatedByKey.Value;
            // CreationTime is copied with no presence check.
            retVal.CreationTime = instance.CreationTime;
            if(instance.ObsoletedByKey.HasValue)
                retVal.ObsoletedByKey = instance.ObsoletedByKey.Value;
            if(instance.ObsoletionTime.HasValue)
                retVal.ObsoletionTime = instance.ObsoletionTime.Value;
            // The names swap here: a domain name with Language "en" and Name "fever" yields a row
            // with LanguageCode "en" and Value "fever".
            retVal.LanguageCode = instance.Language;
            retVal.Value = instance.Name;
            return retVal;
        }

        /// <summary>
		/// Map to source
		/// </summary>
		public TormeRo.Core.Model.DataTypes.ReferenceTermName MapToSource(TormeRo.Persistence.Data.Model.Concepts.DbReferenceTermName instance)
        {
            // Null row yields null.
            if(instance == null)
                return default(TormeRo.Core.Model.DataTypes.ReferenceTermName);
            var retVal = new TormeRo.Core.Model.DataTypes.ReferenceTermName();
            // Key, SourceKey (into SourceEntityKey), CreatedByKey and CreationTime are assigned
            // without presence checks.
            retVal.Key = instance.Key;
            retVal.SourceEntityKey = instance.SourceKey;
            retVal.CreatedByKey = instance.CreatedByKey;
            retVal.CreationTime = instance.CreationTime;
            // Only the obsoletion values are guarded, so a row without them leaves the domain
            // properties unassigned.
            if(instance.ObsoletedByKey.HasValue)
                retVal.ObsoletedByKey = instance.ObsoletedByKey.Value;
            if(instance.ObsoletionTime.HasValue)
                retVal.ObsoletionTime = instance.ObsoletionTime.Value;
            // The reverse of the rename in MapToTarget: LanguageCode goes back to Language and
            // Value back to Name.
            retVal.Language = instance.LanguageCode;
            retVal.Name = instance.Value;
            return retVal;
        }
	}

}
