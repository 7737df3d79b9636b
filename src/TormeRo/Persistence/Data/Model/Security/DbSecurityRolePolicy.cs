namespace TormeRo.Persistence.Data.Model.Security
{
    /// <summary>
    /// The database row of a security role policy.
    /// </summary>
    public class DbSecurityRolePolicy : DbSecurityPolicyInstance
    {
    }
}
