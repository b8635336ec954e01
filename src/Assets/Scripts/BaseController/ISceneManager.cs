/*
 * Contract for switching scenes by name and for a game-over hook.
 */
namespace Assets.Scripts.BaseController
{
    interface ISceneManager
    {
        void ChangeScene(string sceneName);

        void GameOver();
    }
}
