/*
 * Declares the four block facings and the block form kinds, each enum with MAX after its real
 * values.
 */
namespace Assets.Scripts.BackEnd.Blocks
{
    public enum BlockDirection
    {
        UP,
        RIGHT,
        DOWN,
        LEFT,
        MAX
    }
    public enum Form
    {
        E,
        B,
        A,
        O,
        I,
        S,
        Z,
        L,
        J,
        T,
        MAX,
        VOID
    }
}
