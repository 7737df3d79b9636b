namespace TormeRo.Persistence.Data.Model.Security
{
    /// <summary>
    /// The database row of a security device policy.
    /// </summary>
    public class DbSecurityDevicePolicy : DbSecurityPolicyInstance
    {
    }
}
