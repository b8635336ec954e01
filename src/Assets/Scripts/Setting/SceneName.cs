/*
 * Scene names passed to SceneManager.ChangeScene, which loads scenes by these exact strings.
 */
namespace Assets.Scripts.Setting
{
    public class SceneName
    {
        public const string HomeScene = "Home";

        public const string HighScoreScene = "High Score";

        public const string GamePlayScene = "GamePlay";
    }
}
