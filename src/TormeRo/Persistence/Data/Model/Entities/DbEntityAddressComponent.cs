namespace TormeRo.Persistence.Data.Model.Entities
{
    /// <summary>
    /// The database row of an entity address component.
    /// </summary>
    public class DbEntityAddressComponent : DbComponentBase
    {
    }
}
