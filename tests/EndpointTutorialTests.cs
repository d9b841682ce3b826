using UnityEngine;
using Xunit;

public class EndpointTutorialTests
{
    [Fact]
    public void ExitTakesOneLifeWhileFoodIsLeftThenOpensTheScenesEndPanel()
    {
        foreach (var scene in new[] { "Tutorial1", "Tutorial2", "Tutorial3", "Level5" })
        {
            var common = Game.Load(scene);
            new GameObject("GameManager").AddComponent<GameManagerTutorial>();
            var controllers = new GameObject("Controllers");
            var ends = new[] { Game.Panel(), Game.Panel(), Game.Panel() };
            controllers.AddComponent<TutorialScene1Controller>().endTutorial = ends[0];
            controllers.AddComponent<TutorialScene2Controller>().endTutorial = ends[1];
            controllers.AddComponent<TutorialScene3Controller>().endTutorial = ends[2];
            var food = new GameObject("Food") { tag = Settings.FoodTag }.AddComponent<FoodController>();
            var reverse = new GameObject("Reverse") { tag = Settings.ReverseFoodTag }.AddComponent<ReverseFoodController>();
            var exit = new GameObject("Exit");
            exit.AddComponent<BoxCollider2D>();
            var endpoint = exit.AddComponent<EndpointTutorial>();
            var head = Game.Head();
            Game.Play(Game.Frame);

            Game.Enter(endpoint, head);
            Assert.Equal(2, common.life);
            Game.Enter(food, head);
            Game.Enter(endpoint, head);
            Assert.Equal(1, common.life);
            Assert.False(common.isGamePause || Game.Shown(ends[0]) || Game.Shown(ends[1]) || Game.Shown(ends[2]));

            Game.Enter(reverse, head);
            Game.Enter(endpoint, head);
            Assert.Equal(1, common.life);
            for (int i = 0; i < 3; i++)
                Assert.Equal(scene == "Tutorial" + (i + 1), Game.Shown(ends[i]));

            reverse.isEaten = false;
            Assert.False(common.isGameOver);
            Game.Enter(endpoint, head);
            Assert.True(common.life == 0 && common.isGameOver);
        }
    }

    [Fact]
    public void ExitFindsTheHeadOnceItExistsAndSizesItsColliderByStars()
    {
        var common = Game.Load();
        var exit = new GameObject("Exit");
        var box = exit.AddComponent<BoxCollider2D>();
        var endpoint = exit.AddComponent<EndpointTutorial>();
        Game.Play(Game.Frame);
        Assert.False(endpoint._snake);
        Assert.Equal(new Vector2(0.1f, 0), box.offset);
        Assert.Equal(0.5f, box.size.x);

        var head = Game.Head();
        common.star = 1;
        Game.Play(Game.Frame);
        Assert.Same(head.gameObject, endpoint._snake);
        Assert.Equal(new Vector2(0, 0), box.offset);
        Assert.Equal(0.2f, box.size.x);
    }

    [Fact]
    public void ExitGizmoPointsOneUnitTowardItsDirection()
    {
        Game.Load();
        var exit = new GameObject("Exit");
        exit.transform.position = new Vector3(2, 1, 0);
        var endpoint = exit.AddComponent<EndpointTutorial>();
        var ends = new[] { "(1.00, 1.00, 0.00)", "(3.00, 1.00, 0.00)", "(2.00, 2.00, 0.00)", "(2.00, 0.00, 0.00)" };
        for (int i = 0; i < 4; i++)
        {
            endpoint.direction = (EndpointTutorial.EndPointDirection)i;
            string log = Game.Log(() => exit.SendMessage("OnDrawGizmos"));
            Assert.Contains("(2.00, 1.00, 0.00) to " + ends[i], log);
            Assert.Equal(Color.yellow, Gizmos.color);
        }
    }

    [Fact]
    public void ReverseHighlightShowsOnTheHeadsFirstEntryOnly()
    {
        var common = Game.Load();
        var scene = new GameObject("Scene").AddComponent<TutorialScene2Controller>();
        scene.highlightReverse = Game.Panel();
        var highlight = new GameObject("Highlight").AddComponent<ReverseHighlightTutorial>();
        var head = Game.Head();

        Game.Enter(highlight, head);
        Assert.True(common.isShowingTutorial && Game.Shown(scene.highlightReverse));

        common.isShowingTutorial = false;
        TransformHelper.Hide(scene.highlightReverse);
        Game.Enter(highlight, head);
        Assert.False(common.isShowingTutorial || Game.Shown(scene.highlightReverse));
    }
}
