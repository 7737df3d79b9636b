namespace TormeRo.Persistence.Data.Model.Acts
{
    /// <summary>
    /// The database row of a control act.
    /// </summary>
    public class DbControlAct
    {
    }
}
