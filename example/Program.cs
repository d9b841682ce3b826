// The host's part of a run: loads the scene "Tutorial1" built in code, plays its frames and sends
// the snake head's trigger entries, as the engine and its physics would.
using Chronos;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

static class Program
{
    static RectTransform Ui<T>(string name) where T : Graphic, new()
    {
        var obj = new GameObject(name);
        obj.AddComponent<T>().color = new Color(1, 1, 1, 0);
        return obj.AddComponent<RectTransform>();
    }

    static void Play(float seconds)
    {
        for (float t = 0; t < seconds; t += 0.1f)
            Engine.PlayFrame(0.1f);
    }

    static void Main()
    {
        SceneManager.LoadScene("Tutorial1");
        new GameObject("Common").AddComponent<Common>();
        new GameObject("GameManager").AddComponent<GameManagerTutorial>();
        var scene = new GameObject("TutorialScene1").AddComponent<TutorialScene1Controller>();
        scene.endTutorial = new GameObject("EndTutorial").AddComponent<RectTransform>();
        TransformHelper.Hide(scene.endTutorial);
        var timekeeper = new GameObject("Timekeeper");
        timekeeper.AddComponent<DontDestroyTimekeeper>();
        timekeeper.AddComponent<Timekeeper>().AddClock("Snake");
        var head = new GameObject(Settings.SnakeHead).AddComponent<BoxCollider2D>();
        var foods = new[] { new GameObject("Food1"), new GameObject("Food2") };
        foreach (var food in foods)
        {
            food.tag = Settings.FoodTag;
            food.AddComponent<FoodController>();
        }
        var exit = new GameObject("Exit");
        exit.AddComponent<BoxCollider2D>();
        exit.AddComponent<EndpointTutorial>();
        var hint = new GameObject("Level1Tutorial").AddComponent<Level1Tutorial>();
        hint.tutorial = new GameObject("Tutorial").AddComponent<RectTransform>();
        TransformHelper.Hide(hint.tutorial);
        hint.bg = Ui<Image>("Backdrop");
        hint.tutorialText = Ui<Text>("Text");
        hint.nextBtn = Ui<Image>("Next");
        hint.starTut = new GameObject("Star");
        hint.starTut.SetActive(false);
        var menu = new GameObject("MenuButton") { tag = "MenuButton" };
        menu.AddComponent<Image>();

        void Report(string step) => Debug.Log(step + ": paused " + Common.ShareInstance().isGamePause
            + ", hint shown " + (hint.tutorial.localScale.x == 1) + ", backdrop alpha " + hint.bg.GetComponent<Image>().color.a.ToString("F2")
            + ", lives " + Common.ShareInstance().life + ", phase 1 saved " + UserData.Instance.CompleteTutorialPhase1
            + ", end panel shown " + (scene.endTutorial.localScale.x == 1));

        Play(0.5f);
        Report("Start");
        hint.gameObject.SendMessage("OnTriggerEnter2D", head);
        Play(1f);
        Report("Into the first hint");
        hint.Next();
        Play(1.5f);
        Report("Next, after the slide-out");
        exit.SendMessage("OnTriggerEnter2D", head);
        Report("Into the exit with food left");
        foreach (var food in foods)
            food.SendMessage("OnTriggerEnter2D", head);
        exit.SendMessage("OnTriggerEnter2D", head);
        Report("Into the exit with all eaten");
    }
}
