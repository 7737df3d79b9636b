namespace TormeRo.Persistence.Data.Model.Entities
{
    /// <summary>
    /// The database row of a place.
    /// </summary>
    public class DbPlace : DbSubTable
    {
        public bool IsMobile { get; set; }
    }
}
