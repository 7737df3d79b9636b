namespace TormeRo.Core.Model.Acts
{
    /// <summary>
    /// Represents a control act.
    /// </summary>
    public class ControlAct : Act
    {
    }
}
