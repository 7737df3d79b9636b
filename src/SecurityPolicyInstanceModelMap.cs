/*
 * Converts security policy assignments between the core SecurityPolicyInstance model and three
 * persistence records, one each for role, device and application policies. Each of the three
 * sealed mappers implements all three model-to-record pairs, but only the pair matching its
 * TargetType is public; the other two are explicit interface implementations, reachable only
 * through an IModelMapper reference. The untyped object overloads reject null, cast, and then hand
 * off to the typed methods, which build a fresh object field by field. Mapping to a record copies
 * nullable keys only when they hold a value and stores the grant type as its integer value, and
 * mapping back reverses that cast.
 */
using TormeRo.Core.Model.Map.Builder;
using TormeRo.Core.Model.Security;
using TormeRo.Persistence.Data.Model.Security;
using System;

namespace TormeRo.Persistence.Data.ModelMap
{
    /// <summary>
    /// Publicly maps SecurityPolicyInstance to DbSecurityRolePolicy; the device and application
    /// mappings further down use the same field logic but are explicit, so callers holding this
    /// class type see only the role overloads.
    /// </summary>
    public sealed class SecurityPolicyInstanceToDbSecurityRolePolicyModelMapper : IModelMapper<SecurityPolicyInstance, DbSecurityRolePolicy>, IModelMapper<SecurityPolicyInstance, DbSecurityDevicePolicy>, IModelMapper<SecurityPolicyInstance, DbSecurityApplicationPolicy>
    {
        TormeRo.Core.Model.Map.ModelMapper m_mapper;
        public SecurityPolicyInstanceToDbSecurityRolePolicyModelMapper(TormeRo.Core.Model.Map.ModelMapper mapper)
        {
            m_mapper = mapper;
        }

        public Type SourceType
        {
            get
            {
                return typeof(SecurityPolicyInstance);
            }
        }

        /// <summary>
        /// Names only the role record, even though the class also implements the device and
        /// application interfaces, so anything keyed on this property treats the class as the role
        /// mapper alone.
        /// </summary>
        public Type TargetType
        {
            get
            {
                return typeof(DbSecurityRolePolicy);
            }
        }

        /// <summary>
        /// Untyped entry point: a null argument throws ArgumentNullException rather than returning
        /// null as the typed overload does, and an object of another type fails the cast and is
        /// rethrown as ArgumentException with the cast error as the inner exception.
        /// </summary>
        public object MapToSource(object o)
        {
            if (o == null)
                throw new ArgumentNullException("o");
            DbSecurityRolePolicy instance;
            try
            {
                instance = (DbSecurityRolePolicy)o;
            }
            catch (Exception ex)
            {
                throw new ArgumentException(String.Format("Expected instance of {0}", typeof(DbSecurityRolePolicy)), "instance", ex);
            }
            // Because instance is statically typed DbSecurityRolePolicy, overload resolution picks
            // the typed MapToSource below rather than this object overload; passing o instead
            // would call this method again.
            return this.MapToSource(instance);
        }
        /// <summary>
        /// Same null check and cast in the model-to-record direction, with SecurityPolicyInstance
        /// as the required input type.
        /// </summary>
        public object MapToTarget(object o)
        {
            if (o == null)
                throw new ArgumentNullException("o");
            SecurityPolicyInstance instance;
            try
            {
                instance = (SecurityPolicyInstance)o;
            }
            catch (Exception ex)
            {
                throw new ArgumentException(String.Format("Expected instance of {0}", typeof(SecurityPolicyInstance)), "instance", ex);
            }
            // Binds to the public typed MapToTarget, which returns a DbSecurityRolePolicy; the
            // explicit device and application versions are not candidates here.
            return this.MapToTarget(instance);
        }

        /// <summary>
        /// Builds a new role record from the model and returns null for null input.
        /// </summary>
        public DbSecurityRolePolicy MapToTarget(SecurityPolicyInstance instance)
        {	
				if(instance == null) {
					return null;
				}
            var retVal = new DbSecurityRolePolicy();
            // The model keys are nullable; an absent key is skipped, so the record keeps the value
            // it was constructed with and .Value is never read on an empty key.
            if (instance.SourceEntityKey.HasValue) {
					retVal.SourceKey = instance.SourceEntityKey.Value;
				}
            // Stores the enum's numeric value; for example, a grant type whose underlying value is
            // 2 is written as 2.
            retVal.GrantType =  (Int32)instance.GrantType;
            if (instance.Key.HasValue) {
					retVal.Key = instance.Key.Value;
				}
            if (instance.PolicyKey.HasValue) {
					retVal.PolicyKey = instance.PolicyKey.Value;
				}
            return retVal;
        }
        /// <summary>
        /// Reverse mapping into a new model object; null input gives null.
        /// </summary>
        public SecurityPolicyInstance MapToSource(DbSecurityRolePolicy instance)
        {	
				if(instance == null) {
					return null;
				}
            var retVal = new SecurityPolicyInstance();
            // Record keys are assigned straight to the nullable model keys, with no HasValue test
            // needed in this direction.
            retVal.SourceEntityKey = instance.SourceKey;
            retVal.Key = instance.Key;
            // The enum cast does no range check, so a stored integer with no matching
            // PolicyGrantType member still yields an enum holding that number.
            retVal.GrantType =  (PolicyGrantType)instance.GrantType;
            retVal.PolicyKey = instance.PolicyKey;
            return retVal;
        }
        /// <summary>
        /// Reached only through an IModelMapper&lt;SecurityPolicyInstance,
        /// DbSecurityDevicePolicy&gt; reference; it fills a device record exactly as the role
        /// mapping above fills a role record.
        /// </summary>
        DbSecurityDevicePolicy IModelMapper<SecurityPolicyInstance, DbSecurityDevicePolicy>.MapToTarget(SecurityPolicyInstance instance)
        {	
				if(instance == null) {
					return null;
				}
            var retVal = new DbSecurityDevicePolicy();
            if (instance.SourceEntityKey.HasValue) {
					retVal.SourceKey = instance.SourceEntityKey.Value;
				}
            retVal.GrantType =  (Int32)instance.GrantType;
            if (instance.Key.HasValue) {
					retVal.Key = instance.Key.Value;
				}
            if (instance.PolicyKey.HasValue) {
					retVal.PolicyKey = instance.PolicyKey.Value;
				}
            return retVal;
        }

        /// <summary>
        /// Explicit reverse mapping from a device record; same field copies and grant-type cast as
        /// the public role version.
        /// </summary>
        SecurityPolicyInstance IModelMapper<SecurityPolicyInstance, DbSecurityDevicePolicy>.MapToSource(DbSecurityDevicePolicy instance)
        {	
				if(instance == null) {
					return null;
				}
            var retVal = new SecurityPolicyInstance();
            retVal.SourceEntityKey = instance.SourceKey;
            retVal.Key = instance.Key;
            retVal.GrantType =  (PolicyGrantType)instance.GrantType;
            retVal.PolicyKey = instance.PolicyKey;
            return retVal;
        }

        /// <summary>
        /// Application-record variant, likewise only callable through its interface type; keys are
        /// copied only when present.
        /// </summary>
        DbSecurityApplicationPolicy IModelMapper<SecurityPolicyInstance, DbSecurityApplicationPolicy>.MapToTarget(SecurityPolicyInstance instance)
        {	
				if(instance == null) {
					return null;
				}
            var retVal = new DbSecurityApplicationPolicy();
            if (instance.SourceEntityKey.HasValue) {
					retVal.SourceKey = instance.SourceEntityKey.Value;
				}
            retVal.GrantType =  (Int32)instance.GrantType;
            if (instance.Key.HasValue) {
					retVal.Key = instance.Key.Value;
				}
            if (instance.PolicyKey.HasValue) {
					retVal.PolicyKey = instance.PolicyKey.Value;
				}
            return retVal;
        }

        /// <summary>
        /// Reverse of the application mapping; null in gives null out.
        /// </summary>
        SecurityPolicyInstance IModelMapper<SecurityPolicyInstance, DbSecurityApplicationPolicy>.MapToSource(DbSecurityApplicationPolicy instance)
        {	
				if(instance == null) {
					return null;
				}
            var retVal = new SecurityPolicyInstance();
            retVal.SourceEntityKey = instance.SourceKey;
            retVal.Key = instance.Key;
            retVal.GrantType =  (PolicyGrantType)instance.GrantType;
            retVal.PolicyKey = instance.PolicyKey;
            return retVal;
        }
    }
}
namespace TormeRo.Persistence.Data.ModelMap
{
    /// <summary>
    /// Mirror of the role mapper with the device pair made public, so TargetType reports
    /// DbSecurityDevicePolicy while role and application mappings sit behind explicit interface
    /// implementations.
    /// </summary>
    public sealed class SecurityPolicyInstanceToDbSecurityDevicePolicyModelMapper : IModelMapper<SecurityPolicyInstance, DbSecurityDevicePolicy>, IModelMapper<SecurityPolicyInstance, DbSecurityRolePolicy>, IModelMapper<SecurityPolicyInstance, DbSecurityApplicationPolicy>
    {
        TormeRo.Core.Model.Map.ModelMapper m_mapper;
        public SecurityPolicyInstanceToDbSecurityDevicePolicyModelMapper(TormeRo.Core.Model.Map.ModelMapper mapper)
        {
            m_mapper = mapper;
        }

        public Type SourceType
        {
            get
            {
                return typeof(SecurityPolicyInstance);
            }
        }

        public Type TargetType
        {
            get
            {
                return typeof(DbSecurityDevicePolicy);
            }
        }

        /// <summary>
        /// Throws for null or for any object that is not a DbSecurityDevicePolicy, wrapping the
        /// cast failure in ArgumentException.
        /// </summary>
        public object MapToSource(object o)
        {
            if (o == null)
                throw new ArgumentNullException("o");
            DbSecurityDevicePolicy instance;
            try
            {
                instance = (DbSecurityDevicePolicy)o;
            }
            catch (Exception ex)
            {
                throw new ArgumentException(String.Format("Expected instance of {0}", typeof(DbSecurityDevicePolicy)), "instance", ex);
            }
            // The typed local makes this bind to the public device MapToSource rather than back to
            // this object overload.
            return this.MapToSource(instance);
        }
        public object MapToTarget(object o)
        {
            if (o == null)
                throw new ArgumentNullException("o");
            SecurityPolicyInstance instance;
            try
            {
                instance = (SecurityPolicyInstance)o;
            }
            catch (Exception ex)
            {
                throw new ArgumentException(String.Format("Expected instance of {0}", typeof(SecurityPolicyInstance)), "instance", ex);
            }
            // Binds to the public device MapToTarget; the role and application versions need an
            // interface cast.
            return this.MapToTarget(instance);
        }

        /// <summary>
        /// Produces a device record; each nullable model key is written only when it has a value.
        /// </summary>
        public DbSecurityDevicePolicy MapToTarget(SecurityPolicyInstance instance)
        {	
				if(instance == null) {
					return null;
				}
            var retVal = new DbSecurityDevicePolicy();
            if (instance.SourceEntityKey.HasValue) {
					retVal.SourceKey = instance.SourceEntityKey.Value;
				}
            // Grant type stored as its underlying integer.
            retVal.GrantType =  (Int32)instance.GrantType;
            if (instance.Key.HasValue) {
					retVal.Key = instance.Key.Value;
				}
            if (instance.PolicyKey.HasValue) {
					retVal.PolicyKey = instance.PolicyKey.Value;
				}
            return retVal;
        }
        /// <summary>
        /// Rebuilds the model from a device record; only the order of the assignments differs from
        /// the role mapper, which has no effect because each touches a separate property.
        /// </summary>
        public SecurityPolicyInstance MapToSource(DbSecurityDevicePolicy instance)
        {	
				if(instance == null) {
					return null;
				}
            var retVal = new SecurityPolicyInstance();
            retVal.SourceEntityKey = instance.SourceKey;
            // An out-of-range integer passes through the cast unchanged.
            retVal.GrantType =  (PolicyGrantType)instance.GrantType;
            retVal.Key = instance.Key;
            retVal.PolicyKey = instance.PolicyKey;
            return retVal;
        }
        /// <summary>
        /// Role mapping exposed only through its interface type in this class.
        /// </summary>
        DbSecurityRolePolicy IModelMapper<SecurityPolicyInstance, DbSecurityRolePolicy>.MapToTarget(SecurityPolicyInstance instance)
        {	
				if(instance == null) {
					return null;
				}
            var retVal = new DbSecurityRolePolicy();
            if (instance.SourceEntityKey.HasValue) {
					retVal.SourceKey = instance.SourceEntityKey.Value;
				}
            retVal.GrantType =  (Int32)instance.GrantType;
            if (instance.Key.HasValue) {
					retVal.Key = instance.Key.Value;
				}
            if (instance.PolicyKey.HasValue) {
					retVal.PolicyKey = instance.PolicyKey.Value;
				}
            return retVal;
        }

        /// <summary>
        /// Explicit reverse role mapping; the keys come back as whatever the record holds.
        /// </summary>
        SecurityPolicyInstance IModelMapper<SecurityPolicyInstance, DbSecurityRolePolicy>.MapToSource(DbSecurityRolePolicy instance)
        {	
				if(instance == null) {
					return null;
				}
            var retVal = new SecurityPolicyInstance();
            retVal.SourceEntityKey = instance.SourceKey;
            retVal.GrantType =  (PolicyGrantType)instance.GrantType;
            retVal.Key = instance.Key;
            retVal.PolicyKey = instance.PolicyKey;
            return retVal;
        }

        /// <summary>
        /// Application mapping, reachable only through the interface.
        /// </summary>
        DbSecurityApplicationPolicy IModelMapper<SecurityPolicyInstance, DbSecurityApplicationPolicy>.MapToTarget(SecurityPolicyInstance instance)
        {	
				if(instance == null) {
					return null;
				}
            var retVal = new DbSecurityApplicationPolicy();
            if (instance.SourceEntityKey.HasValue) {
					retVal.SourceKey = instance.SourceEntityKey.Value;
				}
            retVal.GrantType =  (Int32)instance.GrantType;
            if (instance.Key.HasValue) {
					retVal.Key = instance.Key.Value;
				}
            if (instance.PolicyKey.HasValue) {
					retVal.PolicyKey = instance.PolicyKey.Value;
				}
            return retVal;
        }

        /// <summary>
        /// Reverse application mapping; null input returns null.
        /// </summary>
        SecurityPolicyInstance IModelMapper<SecurityPolicyInstance, DbSecurityApplicationPolicy>.MapToSource(DbSecurityApplicationPolicy instance)
        {	
				if(instance == null) {
					return null;
				}
            var retVal = new SecurityPolicyInstance();
            retVal.SourceEntityKey = instance.SourceKey;
            retVal.GrantType =  (PolicyGrantType)instance.GrantType;
            retVal.Key = instance.Key;
            retVal.PolicyKey = instance.PolicyKey;
            return retVal;
        }
    }
}
namespace TormeRo.Persistence.Data.ModelMap
{
    /// <summary>
    /// Third mirror, with the application pair public and TargetType reporting
    /// DbSecurityApplicationPolicy; role and device mappings are explicit.
    /// </summary>
    public sealed class SecurityPolicyInstanceToDbSecurityApplicationPolicyModelMapper : IModelMapper<SecurityPolicyInstance, DbSecurityApplicationPolicy>, IModelMapper<SecurityPolicyInstance, DbSecurityRolePolicy>, IModelMapper<SecurityPolicyInstance, DbSecurityDevicePolicy>
    {
        TormeRo.Core.Model.Map.ModelMapper m_mapper;
        public SecurityPolicyInstanceToDbSecurityApplicationPolicyModelMapper(TormeRo.Core.Model.Map.ModelMapper mapper)
        {
            m_mapper = mapper;
        }

        public Type SourceType
        {
            get
            {
                return typeof(SecurityPolicyInstance);
            }
        }

        public Type TargetType
        {
            get
            {
                return typeof(DbSecurityApplicationPolicy);
            }
        }

        /// <summary>
        /// Rejects null and non-application objects before delegating to the typed overload.
        /// </summary>
        public object MapToSource(object o)
        {
            if (o == null)
                throw new ArgumentNullException("o");
            DbSecurityApplicationPolicy instance;
            try
            {
                instance = (DbSecurityApplicationPolicy)o;
            }
            catch (Exception ex)
            {
                throw new ArgumentException(String.Format("Expected instance of {0}", typeof(DbSecurityApplicationPolicy)), "instance", ex);
            }
            // Resolves to the typed application MapToSource because of the local's static type.
            return this.MapToSource(instance);
        }
        /// <summary>
        /// Model-to-record entry point; anything that is not a SecurityPolicyInstance raises
        /// ArgumentException.
        /// </summary>
        public object MapToTarget(object o)
        {
            if (o == null)
                throw new ArgumentNullException("o");
            SecurityPolicyInstance instance;
            try
            {
                instance = (SecurityPolicyInstance)o;
            }
            catch (Exception ex)
            {
                throw new ArgumentException(String.Format("Expected instance of {0}", typeof(SecurityPolicyInstance)), "instance", ex);
            }
            return this.MapToTarget(instance);
        }

        /// <summary>
        /// Creates an application record, copying the source, own and policy keys only when they
        /// are set.
        /// </summary>
        public DbSecurityApplicationPolicy MapToTarget(SecurityPolicyInstance instance)
        {	
				if(instance == null) {
					return null;
				}
            var retVal = new DbSecurityApplicationPolicy();
            if (instance.SourceEntityKey.HasValue) {
					retVal.SourceKey = instance.SourceEntityKey.Value;
				}
            // Integer form of the grant type, mirroring the cast back in MapToSource.
            retVal.GrantType =  (Int32)instance.GrantType;
            if (instance.Key.HasValue) {
					retVal.Key = instance.Key.Value;
				}
            if (instance.PolicyKey.HasValue) {
					retVal.PolicyKey = instance.PolicyKey.Value;
				}
            return retVal;
        }
        /// <summary>
        /// Rebuilds a model from an application record; returns null for null input.
        /// </summary>
        public SecurityPolicyInstance MapToSource(DbSecurityApplicationPolicy instance)
        {	
				if(instance == null) {
					return null;
				}
            var retVal = new SecurityPolicyInstance();
            retVal.SourceEntityKey = instance.SourceKey;
            // No validation: the integer becomes a PolicyGrantType even if no named member has
            // that value.
            retVal.GrantType =  (PolicyGrantType)instance.GrantType;
            retVal.Key = instance.Key;
            retVal.PolicyKey = instance.PolicyKey;
            return retVal;
        }
        /// <summary>
        /// Role mapping, callable only through IModelMapper&lt;SecurityPolicyInstance,
        /// DbSecurityRolePolicy&gt;.
        /// </summary>
        DbSecurityRolePolicy IModelMapper<SecurityPolicyInstance, DbSecurityRolePolicy>.MapToTarget(SecurityPolicyInstance instance)
        {	
				if(instance == null) {
					return null;
				}
            var retVal = new DbSecurityRolePolicy();
            if (instance.SourceEntityKey.HasValue) {
					retVal.SourceKey = instance.SourceEntityKey.Value;
				}
            retVal.GrantType =  (Int32)instance.GrantType;
            if (instance.Key.HasValue) {
					retVal.Key = instance.Key.Value;
				}
            if (instance.PolicyKey.HasValue) {
					retVal.PolicyKey = instance.PolicyKey.Value;
				}
            return retVal;
        }

        /// <summary>
        /// Reverse role mapping, same field copies as the public version in the role mapper.
        /// </summary>
        SecurityPolicyInstance IModelMapper<SecurityPolicyInstance, DbSecurityRolePolicy>.MapToSource(DbSecurityRolePolicy instance)
        {	
				if(instance == null) {
					return null;
				}
            var retVal = new SecurityPolicyInstance();
            retVal.SourceEntityKey = instance.SourceKey;
            retVal.GrantType =  (PolicyGrantType)instance.GrantType;
            retVal.Key = instance.Key;
            retVal.PolicyKey = instance.PolicyKey;
            return retVal;
        }

        /// <summary>
        /// Device mapping behind its interface; unset model keys are not written.
        /// </summary>
        DbSecurityDevicePolicy IModelMapper<SecurityPolicyInstance, DbSecurityDevicePolicy>.MapToTarget(SecurityPolicyInstance instance)
        {	
				if(instance == null) {
					return null;
				}
            var retVal = new DbSecurityDevicePolicy();
            if (instance.SourceEntityKey.HasValue) {
					retVal.SourceKey = instance.SourceEntityKey.Value;
				}
            retVal.GrantType =  (Int32)instance.GrantType;
            if (instance.Key.HasValue) {
					retVal.Key = instance.Key.Value;
				}
            if (instance.PolicyKey.HasValue) {
					retVal.PolicyKey = instance.PolicyKey.Value;
				}
            return retVal;
        }

        /// <summary>
        /// Reverse device mapping; the grant type goes through the same unchecked enum cast.
        /// </summary>
        SecurityPolicyInstance IModelMapper<SecurityPolicyInstance, DbSecurityDevicePolicy>.MapToSource(DbSecurityDevicePolicy instance)
        {	
				if(instance == null) {
					return null;
				}
            var retVal = new SecurityPolicyInstance();
            retVal.SourceEntityKey = instance.SourceKey;
            retVal.GrantType =  (PolicyGrantType)instance.GrantType;
            retVal.Key = instance.Key;
            retVal.PolicyKey = instance.PolicyKey;
            return retVal;
        }
    }
}
