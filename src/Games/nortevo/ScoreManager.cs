/*
 * Keeps the round's score as a count that rises to 912 and then falls back. Each UpdateScore adds
 * one until 912, which calls GameManager.ChangeGameDirection and sets Is912Scored so that later
 * calls subtract. When the count returns to 0 after that, the round ends and the success view
 * replaces the game-over view.
 */
using Games.nortevo;
using UnityEngine;

namespace Games.nortevo
{
    public class ScoreManager : MonoBehaviour
    {
        public static ScoreManager Instance;

        int Score;


        bool Is912Scored;

        private void Awake()
        {
            Instance = this;
        }
        // Start is called before the first frame update
        void Start()
        {
            Score = 0;
            Is912Scored = false;
        }


        public void UpdateScore()
        {
            if (Is912Scored==false)
            {
                Score++;
            }
            else
            {
                Score--;
            }


            // The check runs after the increment, so the 912th point triggers the turn and the
            // next point takes the score to 911.
            if (Score==912 && Is912Scored== false)
            {
                GameManager.Instance.ChangeGameDirection();
                Is912Scored = true;
            }
         

            // The board is refreshed before the zero check, so it shows 0 when the round ends.
            ViewInGame.Instance.UpadteScoreBoardUI();

            if (Score==0 && Is912Scored)
            {
                // GameOver first shows the game-over view, whose ShowUI records the high score
                // while the score is 0, and the success view then replaces it.
                GameManager.Instance.GameOver();
                ViewManager.Instance.ChangeView(ViewSuccess.Instance);
            }
        }
        public int GetScore()
        {
            return Score;
        }

        public void ResetScore()
        {
            Score = 0;
            Is912Scored = false;
        }

        /// <summary>
        /// Writes through Preferences to PlayerPrefs; an equal score rewrites the same value.
        /// </summary>
        public void SetHighScore()
        {
            if (Score>=Preferences._HighScore)
            {
                Preferences._HighScore = Score;
            }
        }
    }
}
