using Chronos;
using Restifizer;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class SceneTests
{
    [Fact]
    public void CommonIsTheFirstAwakenedUntilItsSceneUnloads()
    {
        var first = Game.Load();
        new GameObject("Common2").AddComponent<Common>();
        Assert.Same(first, Common.ShareInstance());

        var next = Game.Load();
        Assert.Same(next, Common.ShareInstance());
    }

    [Fact]
    public void DontDestroyTimekeeperKeepsOneTimekeeperThroughSceneLoads()
    {
        Game.Load();
        var keeper = new GameObject("Timekeeper");
        var timekeeper = keeper.AddComponent<Timekeeper>();
        keeper.AddComponent<DontDestroyTimekeeper>();
        var other = new GameObject("Other");

        SceneManager.LoadScene("Next");

        Assert.True(keeper);
        Assert.True(timekeeper);
        Assert.False(other);
        Assert.Null(GameObject.Find("Other"));

        // The scene is loaded again, with its own timekeeper.
        var copy = new GameObject("Timekeeper");
        copy.AddComponent<Timekeeper>();
        copy.AddComponent<DontDestroyTimekeeper>();

        Assert.False(copy);
        Assert.Same(keeper, GameObject.Find("Timekeeper"));
        Assert.Same(timekeeper, Timekeeper.instance);
        // Later tests load their scenes without it.
        Object.Destroy(keeper);
    }

    [Fact]
    public void ApiErrorHandlerLogsTheMessageAndHandlesIt()
    {
        Game.Load();
        IErrorHandler handler = new GameObject("Api").AddComponent<ApiManageErrorHandle>();
        bool handled = false;

        string log = Game.Log(() => handled = handler.onRestifizerError(new RestifizerError(404, "Not Found")));

        Assert.True(handled);
        Assert.Equal("404 Not Found", log.Trim());
    }
}
