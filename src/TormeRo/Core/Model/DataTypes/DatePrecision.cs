/*
 * The members take the values 0 for Second through 6 for Full, in declared order.
 */
namespace TormeRo.Core.Model.DataTypes
{
    /// <summary>
    /// Date precision.
    /// </summary>
    public enum DatePrecision
    {
        Second,
        Minute,
        Hour,
        Day,
        Month,
        Year,
        Full
    }
}
