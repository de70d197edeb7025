/*
 * Success screen that ScoreManager shows when the score returns to zero after the turn; its show
 * and hide do only what the UI_View base does.
 */
using Games.nortevo;
using UnityEngine;
using UnityEngine.UI;

namespace Games.nortevo
{
    public class ViewSuccess : UI_View
    {
        public static ViewSuccess Instance;

        public override void Awake()
        {
            Instance = this;
            base.Awake();
        }


        public override void ShowUI()
        {
            base.ShowUI();
        }


        public override void HideUI()
        {
            base.HideUI();
        }



    }
}
