/*
 * Methods a playthrough state provides: Enter, Update, Exit, Transist and Input.
 */
namespace Assets.Scripts.BackEnd.Finite_State_Machine.PlaythroughStates
{
    public interface IPlaythroughtState
    {
        void Enter();
        void Update();
        void Exit();
        void Transist();
        void Input();
    }
}
