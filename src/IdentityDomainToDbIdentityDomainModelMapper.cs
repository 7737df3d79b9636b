/*
 * Converts identity domains between the core IdentityDomain model and the DbIdentityDomain
 * persistence record, in both directions. The object-typed overloads null-check and cast, then
 * delegate to the typed overloads. Those build a new object with Name set in its initializer and
 * copy the remaining fields one by one. Descriptive and validation fields such as DomainName, Oid,
 * Url, ValidationRegex, CustomValidator and CheckDigitAlgorithm pass through unchanged. Optional
 * keys and times are guarded so that absent values are not written.
 */
using System;
using TormeRo.Core.Model.Map.Builder;
using TormeRo.Core.Model;
using TormeRo.Core.Model.DataTypes;
using TormeRo.Persistence.Data.Model.DataType;

namespace TormeRo.Persistence.Data.ModelMap
{
    public sealed class IdentityDomainToDbIdentityDomainModelMapper : IModelMapper, IModelMapper<IdentityDomain, DbIdentityDomain>
    {
        private TormeRo.Core.Model.Map.ModelMapper m_mapper;
        public IdentityDomainToDbIdentityDomainModelMapper(TormeRo.Core.Model.Map.ModelMapper mapper)
        {
            m_mapper = mapper;
        }
        public Type SourceType => typeof(IdentityDomain);
        public Type TargetType => typeof(DbIdentityDomain);
        /// <summary>
        /// Null throws ArgumentNullException, unlike the typed MapToSource, which returns null. Any
        /// other type is reported as ArgumentException whose inner exception is the cast failure.
        /// </summary>
        public Object MapToSource(Object o)
        {
            if (o == null) throw new ArgumentNullException(nameof(o));
            DbIdentityDomain instance;
            try
            {
                instance = (DbIdentityDomain)o;
            }
            catch (Exception e)
            {    
                throw new ArgumentException(String.Format("Expected instance of {0}", typeof(DbIdentityDomain)), nameof(instance), e);
            }
            return this.MapToSource(instance);
        }
        public Object MapToTarget(Object o)
        {
            if (o == null) throw new ArgumentNullException(nameof(o));
            IdentityDomain instance;
            try
            {
                instance = (IdentityDomain)o;
            }
            catch (Exception e)
            {
                throw new ArgumentException(String.Format("Expected instance of {0}", typeof(IdentityDomain)), nameof(instance), e);
            }
            return this.MapToTarget(instance);
        }

        /// <summary>
        /// Each nullable model value, such as PolicyKey, UpdatedTime or ObsoletionTime, is copied
        /// only when present. So a domain that was never updated leaves UpdatedByKey and
        /// UpdatedTime on the record as its constructor set them. IsUnique and CreationTime are
        /// copied without a check, and Name is set through the initializer before the other
        /// assignments.
        /// </summary>
        public DbIdentityDomain MapToTarget(IdentityDomain instance)
        {
            if (instance == null) return null;
            var retVal = new DbIdentityDomain
            {   
                Name = instance.Name} ;
retVal.DomainName = instance.DomainName;
retVal.Oid = instance.Oid;
retVal.Description = instance.Description;
retVal.Url = instance.Url;
if (instance.PolicyKey.HasValue )
{ retVal.PolicyKey = instance.PolicyKey.Value  ; } ;
retVal.ValidationRegex = instance.ValidationRegex;
retVal.CustomValidator = instance.CustomValidator;
retVal.CheckDigitAlgorithm = instance.CheckDigitAlgorithm;
if (instance.Key.HasValue )
{ retVal.Key = instance.Key.Value  ; } ;
retVal.IsUnique = instance.IsUnique;
if (instance.IdentifierClassificationKey.HasValue )
{ retVal.IdentifierClassificationKey = instance.IdentifierClassificationKey.Value  ; } ;
if (instance.UpdatedByKey.HasValue )
{ retVal.UpdatedByKey = instance.UpdatedByKey.Value  ; } ;
if (instance.UpdatedTime.HasValue )
{ retVal.UpdatedTime = instance.UpdatedTime.Value  ; } ;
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
            /// Mirrors MapToTarget, except that Key and CreatedByKey are assigned directly here.
            /// PolicyKey, IdentifierClassificationKey, the update fields and the obsoletion fields
            /// are copied only when the record holds them, leaving the model's defaults otherwise.
            /// </summary>
            public IdentityDomain MapToSource(DbIdentityDomain instance)
        {
            if (instance == null) return null;
            var retVal = new IdentityDomain
            {   
                Name = instance.Name} ;
retVal.DomainName = instance.DomainName;
retVal.Oid = instance.Oid;
retVal.Description = instance.Description;
retVal.Url = instance.Url;
if (instance.PolicyKey != null )
{ retVal.PolicyKey = instance.PolicyKey.Value  ; } ;
retVal.ValidationRegex = instance.ValidationRegex;
retVal.CustomValidator = instance.CustomValidator;
retVal.CheckDigitAlgorithm = instance.CheckDigitAlgorithm;
retVal.Key = instance.Key;
retVal.IsUnique = instance.IsUnique;
if (instance.IdentifierClassificationKey != null )
{ retVal.IdentifierClassificationKey = instance.IdentifierClassificationKey.Value  ; } ;
if (instance.UpdatedByKey != null )
{ retVal.UpdatedByKey = instance.UpdatedByKey.Value  ; } ;
if (instance.UpdatedTime != null )
{ retVal.UpdatedTime = instance.UpdatedTime.Value  ; } ;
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
