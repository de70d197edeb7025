// The start: loads the scene, then plays it from typed commands, one a line, until input ends. Each
// command becomes the input or the contacts that the engine would deliver; after each, one line says
// what the screen would show.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Games.nortevo;
using UnityEngine;
using UnityEngine.UI;

public static class Commands
{
    const string Usage = "tap, hold, release, wait S, pass [N], hit, out";
    /// <summary>
    /// Obstacles already counted as reaching the rocket's x, so that each one is counted and given
    /// its trigger contact only once; entries are only ever added here, so an obstacle stays in the
    /// set after it is destroyed.
    /// </summary>
    static readonly HashSet<Transform> reached = new HashSet<Transform>();

    public static void Main()
    {
        // Sets the invariant culture so the "0.00" formats in Screen print a '.' decimal point and
        // int.TryParse in Run reads digits the same way on any machine's locale.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Scene.Load();
        Console.WriteLine(Screen());
        // Reads until ReadLine gives null at end of input, answering every line, even a refused
        // one, with exactly one reply.
        for (string line; (line = Console.ReadLine()) != null;)
            Console.WriteLine(Run(line));
    }

    /// <summary>Carries out one command and answers with what the screen shows, or a refusal.</summary>
    public static string Run(string line)
    {
        // Empty entries are dropped, so repeated spaces are harmless; a blank line leaves no
        // words, becomes the command "", and falls to the refusal in the default case.
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        string command = words.FirstOrDefault() ?? "", number = words.Length == 2 ? words[1] : null, note = "";
        // Only wait and pass may carry one argument. For example, "tap 2" has 2 words against a
        // limit of 1 and is refused, while a plain "pass" is accepted with number left null.
        if (words.Length > (command == "wait" || command == "pass" ? 2 : 1))
            return $"refused: '{line}' ({Usage})";
        switch (command)
        {
            case "tap":
                note = Tap();
                break;
            case "hold":
                // Press only raises the input flag; the Frame that follows lets the game see it
                // for that one frame, after which Engine.Frame clears it again.
                Engine.Press();
                Frame();
                break;
            case "release":
                Engine.Release();
                Frame();
                break;
            case "wait":
                // A plain "wait" leaves number null, which TryParse rejects, so it is refused like
                // a negative or non-numeric value.
                if (!float.TryParse(number, NumberStyles.Float, CultureInfo.InvariantCulture, out var seconds) || seconds < 0)
                    return $"refused: '{line}' needs a number of seconds";
                // Turns seconds into whole frames of Time.deltaTime, which is 0.02: "wait 1" runs
                // 50 frames and "wait 1.9" runs 95, with Math.Round absorbing float error in the
                // division.
                for (int i = (int)Math.Round(seconds / Time.deltaTime); i > 0; i--)
                    Frame();
                break;
            case "pass":
                int count = 1;
                // With no argument, count keeps its value of 1. A failed parse also writes 0 into
                // count, but that case returns before count is used.
                if (number != null && (!int.TryParse(number, out count) || count < 1))
                    return $"refused: '{line}' needs a whole number of obstacles";
                // The note is set here, and the loop below then runs no frame because Rocket() is
                // null.
                if (Rocket() == null)
                    note = "no game is running\n";
                // Gives up after a minute in which no obstacle reaches the rocket.
                for (int passed = 0, idle = 0; passed < count && Rocket() != null && idle < 60 / Time.deltaTime;)
                {
                    int arrived = Frame();
                    passed += arrived;
                    // Counts consecutive frames with no arrival and restarts on any arrival, so
                    // the loop ends after 60 / 0.02 = 3000 quiet frames. It also ends early once
                    // the requested count is passed or the game leaves play.
                    idle = arrived == 0 ? idle + 1 : 0;
                }
                break;
            case "hit":
                note = Hit();
                break;
            case "out":
                note = Out();
                break;
            default:
                return $"refused: '{line}' ({Usage})";
        }
        // Every note ends in "\n", so a note becomes its own line above the screen line.
        return note + Screen();
    }

    static string Tap()
    {
        // Only the menu and game-over views react to a tap. During play, the rocket is steered
        // with hold and release instead.
        var view = ViewManager.Instance.CurrentView;
        if (view == ViewMainMenu.Instance)
            ViewMainMenu.Instance.OnScreenTapped();
        else if (view == ViewGameOver.Instance)
            ViewGameOver.Instance.OnTouchedRestart();
        else
            return "nothing to tap here\n";
        Frame();
        return "";
    }

    /// <summary>
    /// Runs one frame, then gives the rocket the trigger contact of each obstacle that has just
    /// reached its x, as physics would while its collider is on. Answers how many reached it.
    /// </summary>
    static int Frame()
    {
        // The game's frame runs first, so contacts are judged against the positions that frame
        // left.
        Engine.Frame();
        int count = 0;
        // Iterates over a list taken before any contact is sent. The rocket is fetched again on
        // each pass because a contact can end the game, which makes Rocket() null and stops the
        // loop.
        foreach (var obstacle in Obstacles())
        {
            var rocket = Rocket();
            if (rocket == null || obstacle.gameObject.destroyed)
                break;
            float gap = obstacle.position.x - rocket.transform.position.x;
            // An obstacle reaches the rocket once it has crossed to the rocket's side for its
            // heading. With the rocket heading Left at x 7.99, an obstacle at 7.50 gives a gap of
            // -0.49 and is skipped; at 8.10 the gap is 0.11 and it counts.
            if ((rocket.PlayerDirecttion == MoveDirection.Left ? gap < 0 : gap > 0) || !reached.Add(obstacle))
                continue;
            count++;
            // An arrival is counted even while the collider is off, so pass advances during
            // blinking, but only an enabled collider receives the contact.
            if (rocket.GetComponent<Collider2D>().enabled)
                rocket.gameObject.SendMessage("OnTriggerEnter2D", obstacle.GetComponent<Collider2D>());
        }
        return count;
    }

    /// <summary>The solid part of the obstacle nearest the rocket touches it.</summary>
    static string Hit()
    {
        var rocket = Rocket();
        var obstacles = Obstacles();
        if (rocket == null || obstacles.Count == 0 || !rocket.GetComponent<Collider2D>().enabled)
            return "nothing is hit\n";
        // Child 0 is the "Solid part" that Scene puts under every obstacle, so this is the
        // collision that physics would report rather than the obstacle's own trigger.
        rocket.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = Nearest(rocket, obstacles).GetChild(0).gameObject });
        return "";
    }

    /// <summary>The oldest obstacle reaches the destroyer.</summary>
    static string Out()
    {
        var obstacles = Obstacles();
        if (obstacles.Count == 0)
            return "no obstacle to remove\n";
        // Index 0 is the earliest child still under the holder.
        Scene.Destroyer.gameObject.SendMessage("OnTriggerEnter2D", obstacles[0].GetComponent<Collider2D>());
        return "";
    }

    /// <summary>
    /// OrderBy is stable, so when two obstacles are equally far, the earlier child wins.
    /// </summary>
    static Transform Nearest(Player rocket, List<Transform> obstacles) =>
        obstacles.OrderBy(o => Math.Abs(o.position.x - rocket.transform.position.x)).First();

    /// <summary>
    /// Outside the InGame state this gives null even while a rocket object still exists, so
    /// commands treat the game as not running.
    /// </summary>
    static Player Rocket() => GameManager.Instance.CurrentGameState == GameState.InGame ? PlayerSpwanernAndController.Instance.CurrentPlayer : null;

    public static List<Transform> Obstacles()
    {
        var holder = ObstacleManager.Instance.transform;
        var obstacles = new List<Transform>();
        for (int i = 0; i < holder.childCount; i++)
            if (!holder.GetChild(i).gameObject.destroyed)
                obstacles.Add(holder.GetChild(i));
        return obstacles;
    }

    public static string Screen()
    {
        var view = ViewManager.Instance.CurrentView;
        // The view's object name, such as "menu" or "in game" as Scene names them, leads every
        // screen line.
        string text = view.gameObject.name;
        if (view == ViewMainMenu.Instance)
            text += $": title alpha {ViewMainMenu.Instance.GameTitle.GetComponent<Image>().color.a:0.00}";
        else if (view == ViewInGame.Instance)
        {
            var lives = ViewInGame.Instance.LifeContainer;
            var rocket = PlayerSpwanernAndController.Instance.CurrentPlayer;
            var obstacles = Obstacles();
            // The default position is never printed, because the nearest part of the text is added
            // only when there is at least one obstacle.
            var nearest = obstacles.Count == 0 ? default : Nearest(rocket, obstacles).position;
            // Lives are the active children of LifeContainer, which Scene fills with three images,
            // so a full set reads "lives 3".
            text += $": score {ViewInGame.Instance.ScoreUI.text}, lives {Enumerable.Range(0, lives.childCount).Count(i => lives.GetChild(i).gameObject.activeSelf)}"
                + $", rocket x {rocket.transform.position.x:0.00} turned {rocket.transform.rotation.eulerAngles.z:0}"
                + $" flame {(rocket.Flame.activeSelf ? "on" : "off")}, obstacles {obstacles.Count}"
                + (obstacles.Count == 0 ? "" : $" nearest at ({nearest.x:0.00}, {nearest.y:0.00})");
        }
        else if (view == ViewGameOver.Instance)
        {
            var title = ViewGameOver.Instance.GameOver.transform.position;
            text += $": score {ViewGameOver.Instance.ScoreUI.text}, high score {ViewGameOver.Instance.HighScoreUI.text}, title at ({title.x:0}, {title.y:0})";
        }
        var sound = SoundManager.Instance.GameBackground;
        // These sections follow the view's text on every line, whatever view is shown.
        return text + $" | mountain offset {BackgroundManager.Instance.Mountainmat.material.mainTextureOffset.x:0.000}"
            + $" | music {(sound.isPlaying ? "on" : "off")} | banner {(UM_AdManager.ShownBanners.Count > 0 ? "shown" : "hidden")}"
            + $" | interstitials shown {UM_AdManager.InterstitialsShown}";
    }
}
