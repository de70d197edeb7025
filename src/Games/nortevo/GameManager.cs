/*
 * Runs the round lifecycle by calling the singleton managers in a fixed order. StartGame sets
 * InGame, resets the score and spawns the player before starting the background and obstacles,
 * because both of those read the new player's direction. GameOver stops the two obstacle
 * coroutines by their handles, clears the obstacles, destroys the player, and then resets the
 * background, music and view. ChangeGameDirection, which ScoreManager calls at 912 points, clears
 * the obstacles, turns the player and restarts spawning after a delay.
 */
using Games.nortevo;
using UnityEngine;

namespace Games.nortevo
{
    public class GameManager : MonoBehaviour
    {
        public static GameManager Instance;
        public GameState CurrentGameState;

        /// <summary>
        /// These handles come from ObstacleManager.StartCoroutine, and a coroutine can only be
        /// stopped through the MonoBehaviour that started it, so every stop call goes through
        /// ObstacleManager.Instance.
        /// </summary>
        Coroutine ObstacleInstantiating;
        Coroutine ObstacleMoving;




        private void Awake()
        {
            Instance = this;
        }
        // Start is called before the first frame update
        void Start()
        {
            CurrentGameState = GameState.MainMenu;
        }

        public void ChangeGameState(GameState NewGameState)
        {
            CurrentGameState = NewGameState;
        }

        public void StartGame()
        {
            ChangeGameState(GameState.InGame);
            ScoreManager.Instance.ResetScore();
            // The player has to exist before the next two calls, because both read
            // CurrentPlayer.PlayerDirecttion.
            PlayerSpwanernAndController.Instance.SpwanPlayer();
            BackgroundManager.Instance.ChangeBackgroundParalaxing();
            StartSpwaningObstacles();
            IntegrationManager.Instance.ShowBannerAd();
            // Loads an interstitial here so GameOver has one to show.
            IntegrationManager.Instance.LoadInterstitial();
            SoundManager.Instance.PlayBackground();
        }

        public void GameOver()
        {
            IntegrationManager.Instance.ShowInterstitial();
            ObstacleManager.Instance.StopCoroutine(ObstacleInstantiating);
            ObstacleManager.Instance.StopCoroutine(ObstacleMoving);
            ObstacleManager.Instance.ClearObstacles();
            PlayerSpwanernAndController.Instance.DestroyPlayer();
            ObstacleManager.Instance.SpwanTimeResetToZero();
            BackgroundManager.Instance.StopBackgrounMove();
            ChangeGameState(GameState.GameOver);
            ViewManager.Instance.ChangeView(ViewGameOver.Instance);
            BackgroundManager.Instance.OffsetToZero();
            SoundManager.Instance.StopBackGroundPlaying();
        }

        public void ChangeGameDirection()
        {
            ObstacleManager.Instance.StopCoroutine(ObstacleInstantiating);
            ObstacleManager.Instance.StopCoroutine(ObstacleMoving);
            ObstacleManager.Instance.ClearObstacles();
            BackgroundManager.Instance.StopBackgrounMove();
            PlayerSpwanernAndController.Instance.ChangeDirections();
            BackgroundManager.Instance.ChangeBackgroundParalaxing();
            // Invoke looks the method up by its name string, so renaming StartSpwaningObstacles
            // breaks this call without a compile error; the 8.2 second delay gives the player's
            // turn-around time to play out.
            Invoke("StartSpwaningObstacles", 8.2f);
        }


        /// <summary>
        /// Overwrites both stored handles, so the previous pair has to be stopped first, as
        /// GameOver and ChangeGameDirection do.
        /// </summary>
        void StartSpwaningObstacles()
        {
            ObstacleInstantiating = ObstacleManager.Instance.StartCoroutine(ObstacleManager.Instance.InstantiateObstacles());
            ObstacleMoving = ObstacleManager.Instance.StartCoroutine(ObstacleManager.Instance.MoveObstacles());
        }


    }
}
