/*
 * Drives the tutorial hint components and the MoveAround demo through a scripted game loop and
 * checks what they change. Each test starts from Game.Load, whose returned state object and
 * UserData.Instance are the shared state the hints read and write. A test wires the hint's fields,
 * plays a first frame in most cases, triggers the hint with Game.Enter and advances time with
 * Game.Play. Assertions cover the pause and tutorial flags, panel visibility, MenuButton images,
 * backdrop alpha and saved PlayerPrefs keys. Two tests run one generic local helper over several
 * hint types.
 */
using System;
using System.Collections.Generic;
using Chronos;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class TutorialTests
{
    /// <summary>
    /// Reads the alpha of the Graphic on a transform; the tests use it to check where the backdrop
    /// fade settles, which is 0.85 for the first phase 1 hint and 0.6 for the sprint and fourth
    /// hints.
    /// </summary>
    static float Alpha(RectTransform graphic) => graphic.GetComponent<Graphic>().color.a;

    // Gives a hint its backdrop, text and next button, as its scene does.
    static void Dress(dynamic hint)
    {
        // The parameter is dynamic, so any hint type with fields named bg, tutorialText and
        // nextBtn can be wired. A type that lacks one of them fails at run time with a binder
        // exception, not at compile time.
        hint.bg = Game.Ui<Image>();
        hint.tutorialText = Game.Ui<Text>();
        hint.nextBtn = Game.Ui<Image>();
    }

    [Fact]
    public void Phase1HintPausesUntilNextThenSavesAndStaysDismissed()
    {
        var common = Game.Load();
        var menu = new GameObject("Menu") { tag = "MenuButton" }.AddComponent<Image>();
        var hint = new GameObject("Hint").AddComponent<Level1Tutorial>();
        hint.tutorial = Game.Panel();
        Dress(hint);
        hint.starTut = new GameObject("Star");
        hint.starTut.SetActive(false);
        // The saved flag is set before the first frame so the next assertion shows the hint's
        // startup clearing it while phase 1 is still incomplete.
        UserData.Instance.WasPlayedTutorial = true;
        Game.Play(Game.Frame);
        Assert.False(UserData.Instance.WasPlayedTutorial);
        Assert.True(common.isGameTutorial && common.isCurrentMapTutorial);

        Game.Enter(hint, Game.Head());
        Game.Play(0.5f);
        Assert.True(common.isGamePause);
        Assert.True(Game.Shown(hint.tutorial) && hint.starTut.activeSelf);
        Assert.False(menu.enabled);
        Assert.Equal(0.85f, Alpha(hint.bg), 3);

        // Closing takes more than 1.125 s but no more than one further frame. The game is still
        // paused at 1.125 s and resumes on the next frame, when the panel and star hide, the menu
        // comes back and both keys are saved as 1.
        hint.Next();
        Game.Play(1.125f);
        Assert.True(common.isGamePause);
        Game.Play(Game.Frame);
        Assert.False(common.isGamePause);
        Assert.False(Game.Shown(hint.tutorial) || hint.starTut.activeSelf);
        Assert.True(menu.enabled);
        Assert.Equal(1, PlayerPrefs.GetInt("CompleteTutorialPhase1"));
        Assert.Equal(1, PlayerPrefs.GetInt("WasPlayedTutorial"));

        // Entering again with the head, found by its settings name, must neither pause nor reopen
        // the hint once it has been dismissed.
        Game.Enter(hint, GameObject.Find(Settings.SnakeHead).GetComponent<Collider2D>());
        Assert.False(common.isGamePause || Game.Shown(hint.tutorial));

        // After a fresh load with phase 1 already complete, the startup frame keeps the played
        // flag set and does not enter tutorial mode, even though this hint has no fields wired.
        common = Game.Load();
        UserData.Instance.CompleteTutorialPhase1 = true;
        UserData.Instance.WasPlayedTutorial = true;
        new GameObject("Hint").AddComponent<Level1Tutorial>();
        Game.Play(Game.Frame);
        Assert.True(UserData.Instance.WasPlayedTutorial);
        Assert.False(common.isGameTutorial);
    }

    [Fact]
    public void Phase1SecondHintShowsOnlyForTheHead()
    {
        Game.Load();
        var hint = new GameObject("Hint").AddComponent<Level1Tutorial2>();
        hint.tutorial2 = Game.Panel();

        // A collider that is not the snake head must not open the hint.
        Game.Enter(hint, new GameObject("Food").AddComponent<BoxCollider2D>());
        Assert.False(Game.Shown(hint.tutorial2));
        Game.Enter(hint, Game.Head());
        Assert.True(Game.Shown(hint.tutorial2));
    }

    [Fact]
    public void SprintHintReleasesSprintAndEasesTheSnakeClockBack()
    {
        var common = Game.Load();
        // The "Snake" clock starts at double speed to stand for a held sprint.
        var clock = new GameObject("Timekeeper").AddComponent<Timekeeper>().AddClock("Snake");
        clock.localTimeScale = 2;
        common.isHoldSprint = true;
        var hint = new GameObject("Hint").AddComponent<Level1Tutorial3>();
        hint.tutorial3 = Game.Panel();
        Dress(hint);

        // No startup frame is played here; entering alone releases sprint, pauses the game and
        // shows the panel.
        Game.Enter(hint, Game.Head());
        Assert.False(common.isHoldSprint);
        Assert.True(common.isGamePause && Game.Shown(hint.tutorial3));
        // The clock eases linearly from 2 to 1 over 0.5 s: it is at 1.5 after 0.25 s and at 1
        // after 0.5 s.
        Game.Play(0.25f);
        Assert.Equal(1.5f, clock.localTimeScale, 3);
        Game.Play(0.25f);
        Assert.Equal(1f, clock.localTimeScale);
        Assert.Equal(0.6f, Alpha(hint.bg), 3);

        hint.Next();
        Game.Play(1.125f);
        Assert.True(common.isGamePause && Game.Shown(hint.tutorial3));
        Game.Play(Game.Frame);
        Assert.False(common.isGamePause || Game.Shown(hint.tutorial3));
    }

    [Fact]
    public void Phase1FourthHintHidesAfterItsSlideAndSavesNothing()
    {
        var common = Game.Load();
        var hint = new GameObject("Hint").AddComponent<Level1Tutorial4>();
        hint.tutorial4 = Game.Panel();
        Dress(hint);

        Game.Enter(hint, Game.Head());
        Game.Play(0.5f);
        Assert.True(common.isGamePause && Game.Shown(hint.tutorial4));
        Assert.Equal(0.6f, Alpha(hint.bg), 3);

        hint.Next();
        Game.Play(1.125f);
        Assert.True(common.isGamePause);
        Game.Play(Game.Frame);
        Assert.False(common.isGamePause || Game.Shown(hint.tutorial4));
        // Unlike the first hint, this one never writes the WasPlayedTutorial key, so reading it
        // gives 0.
        Assert.Equal(0, PlayerPrefs.GetInt("WasPlayedTutorial"));
    }

    [Fact]
    public void TapHintsCloseOnANewTouchOutsideUi()
    {
        Check<Level1Tutorial31>(hint => hint.tutorial31 = Game.Panel());
        Check<Level1Tutorial41>(hint => hint.tutorial31 = Game.Panel());
        Check<Level2Tutorial>(hint => hint.tutorial = Game.Panel());

        var common = Game.Load();
        UserData.Instance.WasPlayedTutorial = true;
        new GameObject("Hint").AddComponent<Level2Tutorial>();
        Game.Play(Game.Frame);
        Assert.False(UserData.Instance.WasPlayedTutorial);
        Assert.True(common.isCurrentMapTutorial);

        // A local generic helper lets one body check all three hint types. Each wire lambda
        // assigns the panel field and, being an assignment expression, returns that same panel for
        // the checks.
        static void Check<T>(Func<T, RectTransform> wire) where T : MonoBehaviour, new()
        {
            var common = Game.Load();
            // Registers finger 1 as over the UI, so a touch with that id counts as a touch on the
            // interface.
            new GameObject("EventSystem").AddComponent<EventSystem>().pointersOverUI.Add(1);
            var hint = new GameObject("Hint").AddComponent<T>();
            var panel = wire(hint);
            Game.Play(Game.Frame);
            // The flag is set after startup so the entry below can be seen clearing it.
            common.isGameTutorial = true;

            Game.Enter(hint, Game.Head());
            Assert.True(common.isGamePause && Game.Shown(panel));
            Assert.False(common.isGameTutorial);

            // Three touches in turn: a new touch over the UI and a held touch outside it both keep
            // the hint open. Only a new touch outside the UI closes it, and it does so within a
            // single frame.
            Input.touches = new[] { new Touch { fingerId = 1, phase = TouchPhase.Began } };
            Game.Play(Game.Frame);
            Assert.True(common.isGamePause && Game.Shown(panel));
            Input.touches = new[] { new Touch { fingerId = 0, phase = TouchPhase.Stationary } };
            Game.Play(Game.Frame);
            Assert.True(common.isGamePause && Game.Shown(panel));
            Input.touches = new[] { new Touch { fingerId = 0, phase = TouchPhase.Began } };
            Game.Play(Game.Frame);
            Assert.False(common.isGamePause || Game.Shown(panel));
        }
    }

    [Fact]
    public void Phase3And4PanelsShowOnceAndSaveTheirPhase()
    {
        // The bool says whether the hint disables MenuButton images while it is shown: the phase 3
        // hint does and the phase 4 hint does not.
        Check<Level20Tutorial>(() => UserData.Instance.CompleteTutorialPhase3, true);
        Check<Level26Tutorial>(() => UserData.Instance.CompleteTutorialPhase4, false);

        void Check<T>(Func<bool> phaseDone, bool hidesMenu) where T : MonoBehaviour, new()
        {
            var common = Game.Load();
            var menu = new GameObject("Menu") { tag = "MenuButton" }.AddComponent<Image>();
            // dynamic lets the shared body reach hint fields that the MonoBehaviour constraint
            // does not expose.
            dynamic hint = new GameObject("Hint").AddComponent<T>();
            RectTransform panel = hint.tutorial = Game.Panel();
            Dress(hint);
            GameObject component = hint.componentTutorial = new GameObject("Component");
            component.SetActive(false);
            Game.Play(Game.Frame);
            // For both hint types, startup leaves the played flag true and marks the map as a
            // tutorial map.
            Assert.True(UserData.Instance.WasPlayedTutorial && common.isCurrentMapTutorial);

            Game.Enter(hint, Game.Head());
            Assert.True(common.isGamePause && Game.Shown(panel) && component.activeSelf);
            Assert.Equal(hidesMenu, !menu.enabled);

            hint.Next();
            // By 1.25 s after Next the panel and component are hidden, the game has resumed, the
            // map flag is cleared and the phase is saved.
            Game.Play(1.25f);
            Assert.False(common.isGamePause || Game.Shown(panel) || component.activeSelf || common.isCurrentMapTutorial);
            Assert.True(menu.enabled && phaseDone());

            Game.Enter(hint, GameObject.Find(Settings.SnakeHead).GetComponent<Collider2D>());
            Assert.False(common.isGamePause || Game.Shown(panel));
        }
    }

    [Fact]
    public void MoveAroundLoopsTheRectangleWithATapBeforeEachTurn()
    {
        Game.Load();
        var move = new GameObject("MoveAround").AddComponent<MoveAround>();
        move.head = new GameObject("Head").AddComponent<RectTransform>();
        move.than0 = new GameObject("Than0").AddComponent<RectTransform>();
        move.than1 = new GameObject("Than1").AddComponent<RectTransform>();
        move.than2 = new GameObject("Than2").AddComponent<RectTransform>();
        move.handTap = new GameObject("HandTap");
        move.handTap.AddComponent<Animator>();
        var taps = new List<float>();
        float time = 0;
        // time is declared outside the helper, so each call resumes where the last one stopped.
        // Each frame's log is scanned, and any line that names HandTap records that frame's end
        // time.
        void PlayUntil(float end)
        {
            for (; time < end; time += Game.Frame)
                foreach (var line in Game.Log(() => Engine.PlayFrame(Game.Frame)).Split('\n'))
                    if (line.Contains("HandTap"))
                        taps.Add(time + Game.Frame);
        }

        // At 2 s the head is at y 2, and the trailing parts sit 0.4, 0.7 and 1 below it.
        PlayUntil(2);
        Assert.Equal(2, move.head.position.y, 3);
        Assert.Equal(1.6f, move.than0.position.y, 3);
        Assert.Equal(1.3f, move.than1.position.y, 3);
        Assert.Equal(1f, move.than2.position.y, 3);

        // At 5 s the head has reached (3, 2) and is rotated -90 degrees about z.
        PlayUntil(5);
        var lapStart = move.head.position;
        var lapRotation = move.head.rotation;
        Assert.Equal(3, lapStart.x, 3);
        Assert.Equal(2, lapStart.y, 3);
        Assert.InRange(Quaternion.Angle(Quaternion.Euler(0, 0, -90), lapRotation), 0, 0.1f);

        // Ten more seconds bring the head back to the same point and rotation, so one lap takes 10
        // s. The expected tap gaps of 3, 2, 3, 2 and 3 s follow the lap's legs, with turns around
        // 2, 5, 7, 10, 12 and 15 s.
        PlayUntil(15);
        Assert.Equal(0, (move.head.position - lapStart).x, 3);
        Assert.Equal(0, (move.head.position - lapStart).y, 3);
        Assert.InRange(Quaternion.Angle(lapRotation, move.head.rotation), 0, 0.1f);
        // Frames of 1/8 s: each tap lands in the frame holding the moment 0.3 s before a turn.
        Assert.Equal(new[] { 1.75f, 4.75f, 6.75f, 9.75f, 11.75f, 14.75f }, taps);
    }
}
