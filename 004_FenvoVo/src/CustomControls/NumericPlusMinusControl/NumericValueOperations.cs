/*
 * Two operations on a numeric value, Increment (0) and Decrement (1).
 */
namespace FenvoVo.CustomControls.NumericPlusMinusControl
{
    public enum NumericValueOperations
    {
        Increment,
        Decrement
    }
}
