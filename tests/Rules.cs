// The rules and branches that the jobs rest on.
using System.Linq;
using Games.nortevo;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class Rules : Play
{
    [Fact]
    public void APressOverTheUIDoesNotFly()
    {
        // Marking the pointer as over the UI before any press means the tap, hold and wait that
        // follow must leave the flame off and the rocket still at its right spawn point.
        EventSystem.current.pointerOverUI = true;
        Run("tap", "hold", "wait 1");
        Assert.False(Rocket.Flame.activeSelf);
        Assert.Equal(Rocket.RightSpwanposition, Rocket.transform.position);
    }

    [Fact]
    public void AnObstacleScoresOnlyOnceAndAHitOneNotAtAll()
    {
        Run("tap", "wait 1.5", "hit");
        var obstacles = Commands.Obstacles();
        // The test treats the first obstacle as the one just hit, so reaching it keeps the score
        // at "0".
        Reach(obstacles[0]);
        Assert.Equal("0", Score);
        // Reaching the second obstacle twice must count once, taking the score from "0" to "1",
        // never "2".
        Reach(obstacles[1]);
        Reach(obstacles[1]);
        Assert.Equal("1", Score);
    }

    [Fact]
    public void AWorseRunDoesNotLowerTheHighScore()
    {
        // Passing 20 obstacles gives the first run a score that the second run, which crashes
        // right after its tap, should stay below.
        Run("tap", "pass 20");
        CrashToGameOver();
        string best = ViewGameOver.Instance.ScoreUI.text;
        Run("tap");
        CrashToGameOver();
        Assert.True(ScoreManager.Instance.GetScore() < int.Parse(best));
        Assert.Equal(best, ViewGameOver.Instance.HighScoreUI.text);
        // The high score must also stay unchanged in the stored preference, not only on screen.
        Assert.Equal(best, Preferences._HighScore.ToString());
    }

    [Fact]
    public void TheGameOverCharacterShowsTheChildrenOfTheOnePicked()
    {
        var view = ViewGameOver.Instance;
        // Row i holds the expected child states for picked sprite i; for example, sprite 1 shows
        // children 1 and 2 and hides child 0.
        var expected = new[] { new[] { true, false, false }, new[] { false, true, true }, new[] { false, false, false } };
        // Each of the 30 HideUI calls is checked against whichever sprite it leaves on the
        // character.
        for (int run = 0; run < 30; run++)
        {
            view.HideUI();
            int picked = view.GameOverCharacters.IndexOf(view.Character.GetComponent<Image>().sprite);
            Assert.Equal(expected[picked], Enumerable.Range(0, 3).Select(i => view.Character.GetChild(i).gameObject.activeSelf));
        }
    }
}
