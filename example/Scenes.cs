using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Assets.Scripts;
using Assets.Scripts.OO;
using Assets.Scripts.Setting;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;

/// <summary>
/// The two scenes of the build, made in code as Unity's editor would load them, and the status line
/// that shows what a player would see of them.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// The order sets the clip indexes: the tests expect PlayAt(1) to play "click" and slot 0 to
    /// hold the first sound.
    /// </summary>
    public static readonly string[] Sounds = { "Chipsound", "click", "click_retry", "thrown", "baskethit", "basketballbouce", "successful" };

    // The current scene's objects; those of a scene that is gone compare equal to null.
    public static MonoBehaviour Controller;
    public static Text ScoreText;
    public static Slider TimerSlider;
    public static GameObject GameOverPanel;
    public static BlurOptimized Blur;
    public static GameObject Basket;
    public static GameObject Star;
    public static Camera MainCamera;

    /// <summary>
    /// Starts the game afresh: registers the scenes in build order and loads Home.
    /// </summary>
    public static string Start()
    {
        // The tests call Start again mid-game to reload the saved record, so the engine is reset
        // before the scenes are added again.
        Engine.Reset();
        Engine.AddScene(SceneName.HomeScene, BuildHome);
        Engine.AddScene(SceneName.GamePlayScene, BuildGamePlay);
        Application.LoadLevel(SceneName.HomeScene);
        // The returned text is what the first zero-length step prints; the tests look in it for
        // Home's start sound and banner.
        return Commands.Run("wait 0");
    }

    private static void BuildHome()
    {
        Add<EventManager>("EventManager");
        Add<GameStateManager>("GameStateManager");
        Add<SoundManager>("SoundManager").AudioClips = Sounds.Select(s => new AudioClip(s)).ToArray();
        Add<GameDataManager>("GameDataManager");
        Controller = Add<HomeController>("HomeController");
        Add<AdsController>("AdsController");
    }

    private static void BuildGamePlay()
    {
        MainCamera = Add<Camera>("Main Camera", "MainCamera", new Vector3(0, 0, -10));
        Blur = MainCamera.gameObject.AddComponent<BlurOptimized>();
        // The blur stays off until a round ends; the miss test expects it on after game over.
        Blur.enabled = false;

        // The ball starts on the player, and each new ball must stand at the player's position
        // too.
        BastketBall ball = Add<BastketBall>("Ball", "Untagged", new Vector3(0, -3.5f));
        ball.gameObject.AddComponent<Rigidbody2D>();
        Engine.SetField(Add<Player>("Player", "Untagged", new Vector3(0, -3.5f)), "_balls", ball);

        var move = Add<RandomMove>("Basket", "Score", new Vector3(1.5f, 2));
        // With min and max both 1 and speed 2, the basket bobs from height 2 to between 1 and 3,
        // at 2 units a second.
        Engine.SetField(move, "_min", 1f);
        Engine.SetField(move, "_max", 1f);
        Engine.SetField(move, "_speed", 2f);
        Basket = move.gameObject;
        Basket.AddComponent<Collider2D>().isTrigger = true;
        Add<Collider2D>("Rim", "hitball", new Vector3(1.5f, 2));
        // "hit Background" in the tests means the ball reached this floor, which is a miss.
        Add<Collider2D>("Floor", "Background", new Vector3(0, -5));

        var star = Add<StarItem>("Star", "StarBonus", new Vector3(-1.5f, 1));
        Engine.SetField(star, "_speed", 5f);
        Engine.SetField(star, "_particleSystem", Add<ParticleSystem>("Particles"));
        Star = star.gameObject;
        Star.AddComponent<Collider2D>().isTrigger = true;

        TimerSlider = Add<Slider>("TimerSlider");
        // The slider and the timer both start at 15 seconds. A basket refills the timer to 15, and
        // a round ends just past 15 s.
        TimerSlider.value = 15;
        var timer = Add<Timer>("Timer");
        timer.TimeLeft = 15;
        Engine.SetField(timer, "_timerSilder", TimerSlider);

        var controller = Add<GamePlayerController>("GamePlayerController");
        controller.ScoreText = ScoreText = Add<Text>("ScoreText");
        ScoreText.text = "0";
        controller.gameOverPanel = GameOverPanel = Add<Animator>("GameOverPanel").gameObject;
        // The panel stays hidden until a round ends.
        GameOverPanel.SetActive(false);
        Engine.SetField(controller, "_txtEndScore", Add<Text>("EndScore"));
        Engine.SetField(controller, "_txtHighestScore", Add<Text>("HighestScore"));
        // SoundManager.Instance is made by Home, so GamePlay must be loaded after Home.
        Engine.SetField(controller, "_audioSuccess", SoundManager.Instance.FindAudioClip("successful"));
        Controller = controller;
    }

    /// <summary>
    /// Makes a new object with one T component, the given tag and the given position, which
    /// defaults to the origin.
    /// </summary>
    private static T Add<T>(string name, string tag = "Untagged", Vector3 position = new Vector3()) where T : Component, new()
    {
        var gameObject = new GameObject(name) { tag = tag };
        gameObject.transform.position = position;
        return gameObject.AddComponent<T>();
    }

    /// <summary>
    /// The scene, score, timer, game state, saved best score, panel, blur, basket height, star
    /// rotation and camera position: what the scene holds of these.
    /// </summary>
    public static string Status()
    {
        var parts = new List<string> { Application.loadedLevelName };
        if (ScoreText != null) parts.Add("score " + ScoreText.text);
        // F2 with the invariant culture gives e.g. "14.90", with a dot whatever the machine's
        // locale.
        if (TimerSlider != null) parts.Add("timer " + TimerSlider.value.ToString("F2", CultureInfo.InvariantCulture));
        if (GameStateManager.Instance != null) parts.Add("state " + GameStateManager.Instance.State);
        if (GameDataManager.Instance != null) parts.Add("best " + GameDataManager.Instance._gameData._GetCurrentHighScore());
        if (GameOverPanel != null) parts.Add("panel " + (GameOverPanel.active ? "on" : "off"));
        if (Blur != null) parts.Add("blur " + (Blur.enabled ? "on" : "off"));
        if (Basket != null) parts.Add("basket " + Basket.transform.position.y.ToString("F2", CultureInfo.InvariantCulture));
        if (Star != null) parts.Add("star " + Star.transform.rotation);
        if (MainCamera != null) parts.Add("camera " + MainCamera.transform.position);
        return string.Join(" | ", parts);
    }
}
