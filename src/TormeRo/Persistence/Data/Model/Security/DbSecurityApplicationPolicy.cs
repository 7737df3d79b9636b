namespace TormeRo.Persistence.Data.Model.Security
{
    /// <summary>
    /// The database row of a security application policy.
    /// </summary>
    public class DbSecurityApplicationPolicy : DbSecurityPolicyInstance
    {
    }
}
