/*
 * Converts assigning authorities between the core AssigningAuthority model and the
 * DbAssigningAuthority persistence row, in both directions. Callers that only know the untyped
 * IModelMapper interface go through the object overloads. These reject null, cast the argument,
 * and hand it to the typed overload of the same name. The typed overloads build a fresh object
 * field by field. SourceType and TargetType report which pair of types this mapper handles.
 */
using System;
using TormeRo.Core.Model.Map.Builder;
using TormeRo.Core.Model;
using TormeRo.Core.Model.DataTypes;
using TormeRo.Persistence.Data.Model.DataType;

namespace TormeRo.Persistence.Data.ModelMap
{
    public sealed class AssigningAuthorityToDbAssigningAuthorityModelMapper : IModelMapper, IModelMapper<AssigningAuthority, DbAssigningAuthority>
    {
        private TormeRo.Core.Model.Map.ModelMapper m_mapper;
        public AssigningAuthorityToDbAssigningAuthorityModelMapper(TormeRo.Core.Model.Map.ModelMapper mapper)
        {
            m_mapper = mapper;
        }
        public Type SourceType => typeof(AssigningAuthority);
        public Type TargetType => typeof(DbAssigningAuthority);
        /// <summary>
        /// Null input throws here, whereas the typed overload returns null. A value of any other
        /// type fails the cast and is rethrown as ArgumentException, with the cast failure as its
        /// inner exception.
        /// </summary>
        public Object MapToSource(Object o)
        {
            if (o == null) throw new ArgumentNullException(nameof(o));
            DbAssigningAuthority instance;
            try
            {
                instance = (DbAssigningAuthority)o;
            }
            catch (Exception e)
            {    
                throw new ArgumentException(String.Format("Expected instance of {0}", typeof(DbAssigningAuthority)), nameof(instance), e);
            }
            return this.MapToSource(instance);
        }
        public Object MapToTarget(Object o)
        {
            if (o == null) throw new ArgumentNullException(nameof(o));
            AssigningAuthority instance;
            try
            {
                instance = (AssigningAuthority)o;
            }
            catch (Exception e)
            {
                throw new ArgumentException(String.Format("Expected instance of {0}", typeof(AssigningAuthority)), nameof(instance), e);
            }
            return this.MapToTarget(instance);
        }

        /// <summary>
        /// Each optional model value is copied only when it holds one, so an absent key or time
        /// leaves that row property as the DbAssigningAuthority constructor set it. Reliability and
        /// CreationTime are copied without a check. SourceEntityKey is written to the row's
        /// SourceKey.
        /// </summary>
        public DbAssigningAuthority MapToTarget(AssigningAuthority instance)
        {
            if (instance == null) return null;
            var retVal = new DbAssigningAuthority
            {   } ;
if (instance.Key.HasValue )
{ retVal.Key = instance.Key.Value  ; } ;
if (instance.SourceEntityKey.HasValue )
{ retVal.SourceKey = instance.SourceEntityKey.Value  ; } ;
if (instance.AssigningApplicationKey.HasValue )
{ retVal.AssigningApplicationKey = instance.AssigningApplicationKey.Value  ; } ;
retVal.Reliability = instance.Reliability;
if (instance.CreatedByKey.HasValue )
{ retVal.CreatedByKey = instance.CreatedByKey.Value  ; } ;
if (instance.ObsoletedByKey.HasValue )
{ retVal.ObsoletedByKey = instance.ObsoletedByKey.Value  ; } ;
retVal.CreationTime = instance.CreationTime;
if (instance.ObsoletionTime.HasValue )
{ retVal.ObsoletionTime = instance.ObsoletionTime.Value  ; } ;
            return retVal;
        }
            /// <summary>
            /// Works in the reverse direction from MapToTarget. Keys are assigned directly, except
            /// ObsoletedByKey, and ObsoletionTime is copied only when the row holds it. In the
            /// absent cases the new model keeps its defaults.
            /// </summary>
            public AssigningAuthority MapToSource(DbAssigningAuthority instance)
        {
            if (instance == null) return null;
            var retVal = new AssigningAuthority
            {   } ;
retVal.Key = instance.Key;
retVal.SourceEntityKey = instance.SourceKey;
retVal.AssigningApplicationKey = instance.AssigningApplicationKey;
retVal.Reliability = instance.Reliability;
retVal.CreatedByKey = instance.CreatedByKey;
if (instance.ObsoletedByKey != null )
{ retVal.ObsoletedByKey = instance.ObsoletedByKey.Value  ; } ;
retVal.CreationTime = instance.CreationTime;
if (instance.ObsoletionTime != null )
{ retVal.ObsoletionTime = instance.ObsoletionTime.Value  ; } ;
            return retVal;
        }
    }
}
