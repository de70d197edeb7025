// One test for each job of the game, played as a player plays it.
using System.Linq;
using Games.nortevo;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Run, Rocket, Score, Lives, AssertOnlyShown and CrashToGameOver come from the base class Play.
/// </summary>
public class Jobs : Play
{
    [Fact]
    public void TheMenuShowsAloneWithAFadingTitle()
    {
        AssertOnlyShown(ViewMainMenu.Instance);
        var title = ViewMainMenu.Instance.GameTitle.GetComponent<Image>();
        Run("wait 0.5");
        // Load's own frame plus the 25 frames of "wait 0.5" bring Time.time to 0.52. The 50 frames
        // of "wait 1" bring it to 1.52, and 0.48 is that value reflected back from 1.
        Assert.Equal(0.52, title.color.a, 0.001);
        Run("wait 1");
        Assert.Equal(0.48, title.color.a, 0.001);
        Run("tap");
        Assert.Equal(1, title.color.a);
    }

    [Fact]
    public void ATapOnTheMenuStartsAGame()
    {
        // The tap is called directly with no frame after it, so the first obstacle is checked
        // where it spawns, at most 0.2 from the left spawn point.
        ViewMainMenu.Instance.OnScreenTapped();
        var obstacle = Assert.Single(Commands.Obstacles());
        Assert.InRange(obstacle.position.x, -9.5f, -9.3f);
        Run("wait 1");
        AssertOnlyShown(ViewInGame.Instance);
        Assert.Equal(GameState.InGame, GameManager.Instance.CurrentGameState);
        Assert.Equal("0", Score);
        Assert.Equal(new[] { true, true, true }, Lives);
        Assert.NotSame(PlayerSpwanernAndController.Instance.PlayerRocket, Rocket.gameObject);
        // Camera size 5 gives a view 10 high and 10 × 1920 / 1080 = 17.78 wide, so the right edge
        // is at 8.89. The rocket starts 0.9 inside it, at 7.99.
        Assert.Equal(new Vector3(8.888889f - 0.9f, 0, 0), Rocket.transform.position);
        Assert.Equal(MoveDirection.Left, Rocket.PlayerDirecttion);
        Assert.True(BackgroundManager.Instance.Mountainmat.material.mainTextureOffset.x < 0);
        Assert.True(UM_AdManager.InterstitialLoaded);
        Assert.True(SoundManager.Instance.GameBackground.isPlaying);
        Assert.Same(SoundManager.Instance.Button, SoundManager.Instance.GameSounds.lastOneShot);
    }

    [Fact]
    public void HoldingFliesTheRocketInsideTheScreenAndReleasingBringsItBack()
    {
        Run("tap", "hold", "wait 1");
        Assert.True(Rocket.Flame.activeSelf);
        // The hold's frame plus the 50 frames of "wait 1" make 51 frames at speed 6 × 0.02 = 0.12
        // a frame, taking 6.12 off 7.989 to give about 1.87.
        Assert.Equal(7.989f - 51 * 6 * Time.deltaTime, Rocket.transform.position.x, 0.01);
        Run("wait 3");
        // The left edge of the view is at -8.89, so the rocket must stop within one frame's step
        // of -8.09.
        float edge = Camera.main.ScreenToWorldPoint(new Vector3(0, 0, 0)).x + 0.8f;
        Assert.InRange(Rocket.transform.position.x, edge - 6 * Time.deltaTime, edge);
        Run("release", "wait 3");
        Assert.False(Rocket.Flame.activeSelf);
        Assert.Equal(Rocket.RightSpwanposition.x, Rocket.transform.position.x, 0.0001f);
    }

    [Fact]
    public void ObstaclesComeTowardTheRocketDualOnesSwingAndTheDestroyerRemovesThem()
    {
        Run("tap", "wait 6");
        var obstacles = Commands.Obstacles();
        Assert.InRange(obstacles.Count, 6, 11);
        var before = obstacles.Select(o => o.position.x).ToList();
        Run("wait 0.2");
        // The 10 frames of "wait 0.2" at an obstacle speed of 5 move every obstacle by 10 × 5 ×
        // 0.02 = 1.
        Assert.Equal(before.Select(x => x + 1), obstacles.Select(o => o.position.x), (a, b) => System.Math.Abs(a - b) < 0.01);
        Transform dual;
        // LastOrDefault takes the newest dual obstacle; the loop waits a second at a time until
        // one has spawned.
        while ((dual = Commands.Obstacles().LastOrDefault(o => o.GetComponent<Obstacle>()._ObstacleType == ObstacleType.Dual)) == null)
            Run("wait 1");
        // Thirty samples 0.2 seconds apart cover 6 seconds of swinging.
        var heights = Enumerable.Range(0, 30).Select(_ => { Run("wait 0.2"); return dual.position.y; }).ToList();
        Assert.All(heights, y => Assert.InRange(y, -2, 2));
        Assert.True(heights.Max() - heights.Min() > 2);
        var oldest = Commands.Obstacles()[0];
        Run("out");
        Assert.DoesNotContain(oldest, Commands.Obstacles());
        // A destroy takes effect in Engine's flush at the end of a frame, so the flag is checked
        // only after one 0.02 second frame.
        Run("wait 0.02");
        Assert.True(oldest.destroyed);
    }

    [Fact]
    public void PassingAnObstacleScores()
    {
        Run("tap", "pass");
        Assert.Equal("1", Score);
        Assert.Same(SoundManager.Instance.Scored, SoundManager.Instance.GameSounds.lastOneShot);
    }

    [Fact]
    public void AHitCostsALifeAndBlinksTheRocketUntilNoLifeIsLeft()
    {
        // Life ends at 2 after two hits, because the second hit lands while the rocket is still
        // blinking.
        Run("tap", "wait 1", "hit", "hit");
        Assert.Equal(2, Rocket.Life);
        Assert.Equal(new[] { true, true, false }, Lives);
        Assert.Same(SoundManager.Instance.GameOver, SoundManager.Instance.GameSounds.lastOneShot);
        Assert.False(Rocket.Rocket.GetComponent<SpriteRenderer>().enabled);
        Run("wait 1.9");
        Assert.False(Rocket.GetComponent<Collider2D>().enabled);
        Run("wait 0.3");
        Assert.True(Rocket.GetComponent<Collider2D>().enabled);
        // The 2.2 second waits outlast the blinking, which the checks above show ending between
        // 1.9 and 2.2 seconds, so each of these hits counts.
        Run("hit", "wait 2.2", "hit", "wait 2.2");
        Assert.Equal(GameState.InGame, GameManager.Instance.CurrentGameState);
        Run("hit");
        Assert.Equal(GameState.GameOver, GameManager.Instance.CurrentGameState);
    }

    [Fact]
    public void GameOverShowsTheScoresAndATapRestarts()
    {
        Run("tap", "pass 3");
        var rocket = Rocket;
        CrashToGameOver();
        AssertOnlyShown(ViewGameOver.Instance);
        Assert.Empty(Commands.Obstacles());
        Assert.True(rocket.gameObject.destroyed);
        Assert.False(SoundManager.Instance.GameBackground.isPlaying);
        string score = ScoreManager.Instance.GetScore().ToString();
        Assert.Equal(score, ViewGameOver.Instance.ScoreUI.text);
        Assert.Equal(score, ViewGameOver.Instance.HighScoreUI.text);
        // The score is saved as the high score when it beats the stored one; here no stored value
        // exists yet.
        Assert.Equal(score, Preferences._HighScore.ToString());
        Run("wait 1");
        Assert.Equal(0, BackgroundManager.Instance.Mountainmat.material.mainTextureOffset.x);
        // After one second the title has moved 20 units in from its starting x of 1000.
        Assert.Equal(1000 - 20, ViewGameOver.Instance.GameOver.transform.position.x, 0.5);
        Run("tap");
        AssertOnlyShown(ViewInGame.Instance);
        Assert.Equal("0", Score);
        Assert.Equal(new[] { true, true, true }, Lives);
        Assert.Contains(ViewGameOver.Instance.Character.GetComponent<Image>().sprite, ViewGameOver.Instance.GameOverCharacters);
    }

    [Fact]
    public void At912TheRocketTurnsAroundAndTheScoreCountsDown()
    {
        // Passing 912 obstacles triggers the turn. Play then stops taking input while the
        // obstacles on screen are cleared.
        Run("tap", "pass 912");
        Assert.Empty(Commands.Obstacles());
        Assert.False(Rocket.CanTakeInput);
        Run("wait 4");
        Assert.Equal(180, Rocket.transform.rotation.eulerAngles.z);
        float offset = BackgroundManager.Instance.Mountainmat.material.mainTextureOffset.x;
        Run("wait 2.5");
        Assert.Equal(Rocket.LeftSpwanPosition.x, Rocket.transform.position.x, 0.0001f);
        Assert.Equal(Rocket.LeftSpwanPosition.y, Rocket.transform.position.y, 0.0001f);
        Assert.True(Rocket.CanTakeInput);
        Assert.True(BackgroundManager.Instance.Mountainmat.material.mainTextureOffset.x > offset);
        Run("wait 1.6");
        Assert.Empty(Commands.Obstacles());
        Run("wait 1.5");
        // After the turn, new obstacles come from the right spawn point at 9.5 toward the rocket.
        Assert.InRange(Commands.Obstacles()[0].position.x, 5.4f, 9.5f);
        Run("pass");
        // After the turn, each obstacle passed takes one off the score, so 912 becomes 911.
        Assert.Equal("911", Score);
    }

    [Fact]
    public void BackAtZeroAfterTheTurnTheGameIsWon()
    {
        // The second run of 912 obstacles counts the score back down to 0, which wins the game.
        Run("tap", "pass 912", "pass 912");
        AssertOnlyShown(ViewSuccess.Instance);
        Assert.Equal(GameState.GameOver, GameManager.Instance.CurrentGameState);
        Assert.Equal(0, ScoreManager.Instance.GetScore());
    }

    [Fact]
    public void TheBannerShowsInGameAndTheInterstitialAtTheEnd()
    {
        Assert.Empty(UM_AdManager.ShownBanners);
        Run("tap");
        Assert.Single(UM_AdManager.ShownBanners);
        Assert.True(UM_AdManager.InterstitialLoaded);
        // Hiding the banner removes its id from the set of banners shown.
        IntegrationManager.Instance.HideBanner();
        Assert.Empty(UM_AdManager.ShownBanners);
        CrashToGameOver();
        Assert.Equal(1, UM_AdManager.InterstitialsShown);
    }
}
