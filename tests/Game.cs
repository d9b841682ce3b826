using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine's state is static, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The host's part in the tests: scenes, frames, touches and the head's trigger entries.
static class Game
{
    public const float Frame = 0.125f;

    // Loads a scene holding only the level's Common, with no tutorial progress saved.
    public static Common Load(string scene = "Test")
    {
        SceneManager.LoadScene(scene);
        Input.touches = new Touch[0];
        var user = UserData.Instance;
        user.CompleteTutorialPhase1 = user.CompleteTutorialPhase3 = user.CompleteTutorialPhase4 = user.WasPlayedTutorial = false;
        user.Save();
        return new GameObject("Common").AddComponent<Common>();
    }

    public static Collider2D Head() => new GameObject(Settings.SnakeHead).AddComponent<BoxCollider2D>();

    public static void Enter(Component trigger, Collider2D other) => trigger.gameObject.SendMessage("OnTriggerEnter2D", other);

    public static void Play(float seconds)
    {
        for (float t = 0; t < seconds; t += Frame)
            Engine.PlayFrame(Frame);
    }

    public static RectTransform Panel()
    {
        var panel = new GameObject("Panel").AddComponent<RectTransform>();
        TransformHelper.Hide(panel);
        return panel;
    }

    public static RectTransform Ui<T>() where T : Component, new()
    {
        var obj = new GameObject(typeof(T).Name);
        obj.AddComponent<T>();
        return obj.AddComponent<RectTransform>();
    }

    public static bool Shown(RectTransform panel) => panel.localScale.x == 1;

    public static string Log(Action action)
    {
        var console = Console.Out;
        var log = new StringWriter();
        Console.SetOut(log);
        try { action(); }
        finally { Console.SetOut(console); }
        return log.ToString();
    }
}
