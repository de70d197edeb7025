/*
 * In-game HUD that shows the score text and one active child of LifeContainer per remaining life.
 * ShowUI refreshes both, and Player and ScoreManager call the update methods as the values change.
 */
using Games.nortevo;
using UnityEngine;
using UnityEngine.UI;

namespace Games.nortevo
{
    public class ViewInGame : UI_View
    {
        public static ViewInGame Instance;

        public Text ScoreUI;
        public Transform LifeContainer;

        public override void Awake()
        {
            Instance = this;
            base.Awake();
        }


        public override void ShowUI()
        {
            UpadteScoreBoardUI();
            UpdateLifesUI();
            base.ShowUI();
        }


        public override void HideUI()
        {
            base.HideUI();
        }

        public void UpadteScoreBoardUI()
        {
            ScoreUI.text = ScoreManager.Instance.GetScore().ToString();
        }

        /// <summary>
        /// Child i is active when i is less than Life; for example, with three children and Life 2,
        /// the first two show. The method needs CurrentPlayer to exist.
        /// </summary>
        public void UpdateLifesUI()
        {
            for (int i = 0; i < LifeContainer.childCount; i++)
            {
                if (i < PlayerSpwanernAndController.Instance.CurrentPlayer.Life)
                {
                    LifeContainer.GetChild(i).gameObject.SetActive(true);
                }
                else
                {
                    LifeContainer.GetChild(i).gameObject.SetActive(false);
                }
            }
        }

    }
}
