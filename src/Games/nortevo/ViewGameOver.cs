/*
 * Game-over screen. Showing it records the high score, fills the score and high-score texts, and
 * slides the GameOver title toward GameOverTargate with an iTween named "gameover". Hiding it
 * stops that tween, puts the title back at its off-screen start and picks a random character
 * sprite for the next showing. Restart begins a new round and switches to the in-game view.
 */
using Games.nortevo;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Games.nortevo
{
    public class ViewGameOver : UI_View
    {


        public static ViewGameOver Instance;

        public GameObject GameOver;
        public GameObject GameOverTargate;

        public List<Sprite> GameOverCharacters = new List<Sprite>();

        public Text ScoreUI;
        public Text HighScoreUI;
        public Transform Character;



        public override void Awake()
        {
            Instance = this;
            base.Awake();
        }


        public override void ShowUI()
        {
            // The texts are set before base.ShowUI enables the canvas.
            UpdateScores();
            MoveGameOverTitle();
            base.ShowUI();
        }


        public override void HideUI()
        {
            SetRandomCharacter();
            // The named stop runs only when the title currently has an iTween component.
            if (GameOver.GetComponent<iTween>() != null)
                iTween.StopByName("gameover");

            // This fixed anchored position is the start point the next slide leaves from.
            GameOver.GetComponent<RectTransform>().anchoredPosition = new Vector2(1000f, -325f);
            base.HideUI();
        }


        /// <summary>
        /// StartGame runs before the view change because ViewInGame.ShowUI reads the new player's
        /// lives.
        /// </summary>
        public void OnTouchedRestart()
        {
            GameManager.Instance.StartGame();
            ViewManager.Instance.ChangeView(ViewInGame.Instance);
            SoundManager.Instance.PlayClip(SoundManager.Instance.Button);
        }

        public void MoveGameOverTitle()
        {
            // The title moves at speed 20 with linear easing and does not loop.
            iTween.MoveTo(GameOver, iTween.Hash("name", "gameover", "position",
                GameOverTargate.transform.position, "speed", 20, "looptype", iTween.LoopType.none, "easetype",
                iTween.EaseType.linear));
        }

        void UpdateScores()
        {
            ScoreManager.Instance.SetHighScore();
            ScoreUI.text = ScoreManager.Instance.GetScore().ToString();
            HighScoreUI.text = Preferences._HighScore.ToString();
        }
        /// <summary>
        /// Character needs at least three children. Sprite 0 shows child 0, sprite 1 shows children
        /// 1 and 2, and any other sprite hides all three; an empty GameOverCharacters list makes
        /// the indexing throw.
        /// </summary>
        void SetRandomCharacter()
        {
            int X = Random.Range(0, GameOverCharacters.Count);

            Character.gameObject.GetComponent<Image>().sprite = GameOverCharacters[X];

            if (X == 0)
            {
                Character.GetChild(0).gameObject.SetActive(true);
                Character.GetChild(1).gameObject.SetActive(false);
                Character.GetChild(2).gameObject.SetActive(false);
            }
            else if (X == 1)
            {
                Character.GetChild(1).gameObject.SetActive(true);
                Character.GetChild(2).gameObject.SetActive(true);
                Character.GetChild(0).gameObject.SetActive(false);
            }
            else
            {
                Character.GetChild(0).gameObject.SetActive(false);
                Character.GetChild(1).gameObject.SetActive(false);
                Character.GetChild(2).gameObject.SetActive(false);
            }
        }
    }
}
