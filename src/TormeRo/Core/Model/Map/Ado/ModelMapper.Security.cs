/*
 * Converts user accounts both ways between the model type SecurityUser and the stored row type
 * DbSecurityUser by copying each field by hand. The untyped MapToSource/MapToTarget overloads
 * reject null with ArgumentNullException. They then cast the argument, wrap a failed cast in
 * ArgumentException, and hand off to the typed overload for the same direction. The typed
 * overloads return null for null input. They copy nullable members only when those hold a value,
 * so a missing value leaves whatever the newly constructed object already has.
 */
using TormeRo.Core.Model.Map.Builder;
using TormeRo.Core.Model.Security;
using TormeRo.Persistence.Data.Model.Security;
using System;
using System.Diagnostics.CodeAnalysis;

namespace TormeRo.Core.Model.Map.Ado
{
    /// <summary>
    /// Represents a model mapper which can map <see cref="SecurityUser"/> to and from its <see cref="DbSecurityUser"/> state type.
    /// </summary>
    [ExcludeFromCodeCoverageAttribute]
    public sealed class SecurityUserToDbSecurityUserModelMapper : IModelMapper, IModelMapper<SecurityUser, DbSecurityUser>
    {
        private ModelMapper m_mapper;
        /// <summary>
        /// Creates a new instance of the model mapper
        /// </summary>
        public SecurityUserToDbSecurityUserModelMapper(ModelMapper mapper)
        {
            m_mapper = mapper;
        }

        /// <summary>
        /// Gets the source type for the mapper
        /// </summary>
        public Type SourceType => typeof(SecurityUser);

        /// <summary>
        /// Gets the target type for the mapper
        /// </summary>
        public Type TargetType => typeof(DbSecurityUser);

        /// <summary>
        /// Map to the source model
        /// </summary>
        public object MapToSource(object o)
        {
            // The untyped entry point treats null as an error, while the typed overload it calls
            // would quietly return null for the same input.
            if (o == null)
            {
                throw new ArgumentNullException(nameof(o));
            }
            DbSecurityUser instance;
            // A failed cast surfaces as ArgumentException, with the original InvalidCastException
            // kept as the inner exception.
            try { instance = (DbSecurityUser)o; }
            catch (Exception e)
            {
                throw new ArgumentException($"Expected instance of {typeof(DbSecurityUser)}", nameof(instance), e);
            }
            // Because instance is statically typed as DbSecurityUser, overload resolution picks
            // the typed MapToSource, so this call does not recurse into the object overload.
            return MapToSource(instance);
        }

        /// <summary>
        /// Map to target type
        /// </summary>
        public object MapToTarget(object o)
        {
            if (o == null)
            {
                throw new ArgumentNullException(nameof(o));
            }
            SecurityUser instance;
            try { instance = (SecurityUser)o; }
            catch (Exception e)
            {
                throw new ArgumentException($"Expected instance of {typeof(SecurityUser)}", nameof(instance), e);
            }
            return MapToTarget(instance);
        }

        /// <summary>
        /// Maps <paramref name="instance"/> to a <see cref="DbSecurityUser"/>
        /// </summary>
        public DbSecurityUser MapToTarget(SecurityUser instance)
        {
            if (instance == null)
                return null;

            // A new row object is built on every call, so nothing from earlier mappings carries
            // over into the result.
            DbSecurityUser retVal = new DbSecurityUser();
            retVal.Email = instance.Email;
            retVal.InvalidLoginAttempts = instance.InvalidLoginAttempts;
            // Nullable members such as Lockout are copied only when set. For example, a
            // SecurityUser with no Lockout yields a DbSecurityUser whose Lockout is whatever its
            // constructor leaves there.
            if (instance.Lockout.HasValue)
                retVal.Lockout = instance.Lockout.Value;
            retVal.Password = instance.Password;
            retVal.SecurityHash = instance.SecurityHash;
            retVal.TwoFactorEnabled = instance.TwoFactorEnabled;
            retVal.UserName = instance.UserName;
            if (instance.LastLoginTime.HasValue)
                retVal.LastLoginTime = instance.LastLoginTime.Value;
            retVal.PhoneNumber = instance.PhoneNumber;
            retVal.UserClass = instance.UserClass;
            retVal.EmailConfirmed = instance.EmailConfirmed;
            retVal.PhoneNumberConfirmed = instance.PhoneNumberConfirmed;
            // A SecurityUser with no Key leaves the row's Key at its constructed default rather
            // than writing null.
            if (instance.Key.HasValue)
                retVal.Key = instance.Key.Value;
            if (instance.TwoFactorMechnaismKey.HasValue)
                retVal.TwoFactorMechnaismKey = instance.TwoFactorMechnaismKey.Value;
            if (instance.PasswordExpiration.HasValue)
                retVal.PasswordExpiration = instance.PasswordExpiration.Value;
            if (instance.UpdatedByKey.HasValue)
                retVal.UpdatedByKey = instance.UpdatedByKey.Value;
            if (instance.UpdatedTime.HasValue)
                retVal.UpdatedTime = instance.UpdatedTime.Value;
            if (instance.CreatedByKey.HasValue)
                retVal.CreatedByKey = instance.CreatedByKey.Value;
            if (instance.ObsoletedByKey.HasValue)
                retVal.ObsoletedByKey = instance.ObsoletedByKey.Value;
            // CreationTime is copied unconditionally, whereas ObsoletionTime just below is copied
            // only when present.
            retVal.CreationTime = instance.CreationTime;
            if (instance.ObsoletionTime.HasValue)
                retVal.ObsoletionTime = instance.ObsoletionTime.Value;
            return retVal;
        }

        /// <summary>
        /// Maps <paramref name="instance"/> to a <see cref="SecurityUser"/>
        /// </summary>
        public SecurityUser MapToSource(DbSecurityUser instance)
        {
            if (instance == null)
                return null;
            SecurityUser retVal = new SecurityUser();
            retVal.Email = instance.Email;
            // The stored attempt count is nullable. When it is empty, the model keeps its own
            // default. When the stored value lies outside the Int32 range, Convert.ToInt32 throws
            // OverflowException.
            if (instance.InvalidLoginAttempts.HasValue)
                retVal.InvalidLoginAttempts = Convert.ToInt32(instance.InvalidLoginAttempts);
            if (instance.Lockout.HasValue)
                retVal.Lockout = instance.Lockout.Value;
            retVal.Password = instance.Password;
            retVal.SecurityHash = instance.SecurityHash;
            retVal.TwoFactorEnabled = instance.TwoFactorEnabled;
            retVal.UserName = instance.UserName;
            if (instance.LastLoginTime.HasValue)
                retVal.LastLoginTime = instance.LastLoginTime.Value;
            retVal.PhoneNumber = instance.PhoneNumber;
            retVal.UserClass = instance.UserClass;
            retVal.EmailConfirmed = instance.EmailConfirmed;
            retVal.PhoneNumberConfirmed = instance.PhoneNumberConfirmed;
            // Key and CreatedByKey are assigned here without a HasValue check, unlike the guarded
            // copies of the same members in MapToTarget.
            retVal.Key = instance.Key;
            if (instance.TwoFactorMechnaismKey.HasValue)
                retVal.TwoFactorMechnaismKey = instance.TwoFactorMechnaismKey.Value;
            if (instance.PasswordExpiration.HasValue)
                retVal.PasswordExpiration = instance.PasswordExpiration.Value;
            if (instance.UpdatedByKey.HasValue)
                retVal.UpdatedByKey = instance.UpdatedByKey.Value;
            if (instance.UpdatedTime.HasValue)
                retVal.UpdatedTime = instance.UpdatedTime.Value;
            // Assigned straight across, like Key above, so the model's CreatedByKey always takes
            // the row's value in this direction.
            retVal.CreatedByKey = instance.CreatedByKey;
            if (instance.ObsoletedByKey.HasValue)
                retVal.ObsoletedByKey = instance.ObsoletedByKey.Value;
            retVal.CreationTime = instance.CreationTime;
            if (instance.ObsoletionTime.HasValue)
                retVal.ObsoletionTime = instance.ObsoletionTime.Value;
            return retVal;
        }
    }

}
