// What the tests share: each starts from the example's scene, loaded anew, and plays it through the
// example's own commands.
using System.Linq;
using Games.nortevo;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Play
{
    protected Play() => Scene.Load();

    protected static Player Rocket => PlayerSpwanernAndController.Instance.CurrentPlayer;
    protected static string Score => ViewInGame.Instance.ScoreUI.text;
    protected static bool[] Lives => Enumerable.Range(0, 3).Select(i => ViewInGame.Instance.LifeContainer.GetChild(i).gameObject.activeSelf).ToArray();

    protected static void Run(params string[] commands)
    {
        foreach (var command in commands)
            Assert.DoesNotContain("refused", Commands.Run(command));
    }

    /// <summary>The trigger contact that the example gives when an obstacle reaches the rocket.</summary>
    protected static void Reach(Transform obstacle) => Rocket.gameObject.SendMessage("OnTriggerEnter2D", obstacle.GetComponent<Collider2D>());

    protected static void CrashToGameOver()
    {
        for (Run("hit"); GameManager.Instance.CurrentGameState == GameState.InGame; Run("hit"))
            Run("wait 2.2");
    }

    protected static void AssertOnlyShown(UI_View view)
    {
        var views = new UI_View[] { ViewMainMenu.Instance, ViewInGame.Instance, ViewGameOver.Instance, ViewSuccess.Instance };
        Assert.Equal(views.Select(v => v == view), views.Select(v => v.GetComponent<Camera>().enabled));
        Assert.Equal(views.Select(v => v == view), views.Select(v => v.GetComponentInChildren<Canvas>().enabled));
        Assert.Same(view, ViewManager.Instance.CurrentView);
    }
}
