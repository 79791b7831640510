/*
 * Four values, 0 to 3, with Inherited as 0; LrLeft and RlRight alias Left and Right.
 */
namespace FenvoVo
{
    public enum Gravity
    {
        Inherited = 0,
        Left = 1,
        Right = 2,
        Center = 3,
        LrLeft = Left,
        RlRight = Right
    }

}
