/*
 * The four arithmetic operators: addition, subtraction, multiplication and division.
 */
namespace Assets.Scripts.BackEnd.Managers
{
    public enum OperatorType
    {
        ADDITION,
        SUBTRACT,
        MULTIPLICATION,
        DIVISION
    }
}
