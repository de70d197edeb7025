/*
 * Title screen whose title image fades in and out while it is shown; a tap starts a round and
 * switches to the in-game view. Hiding the screen stops the fade and restores full opacity.
 */
using Games.nortevo;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Games.nortevo
{
    public class ViewMainMenu : UI_View
    {
        public static ViewMainMenu Instance;
        public GameObject GameTitle;
        

        public override void Awake()
        {
            Instance = this;
            base.Awake();
        }

        public override void ShowUI()
        {
            StartCoroutine(GameTitleFadeinOut());
            base.ShowUI();
        }

        public override void HideUI()
        {
            // Stops every coroutine on this component, and the fade is the only one it starts.
            StopAllCoroutines();
            GameTitle.GetComponent<Image>().color = 
                new Color(GameTitle.GetComponent<Image>().color.r, GameTitle.GetComponent<Image>().color.g,
                GameTitle.GetComponent<Image>().color.b, 1);

            base.HideUI();
        }

        public void OnScreenTapped()
        {
            GameManager.Instance.StartGame();
            ViewManager.Instance.ChangeView(ViewInGame.Instance);
            SoundManager.Instance.PlayClip(SoundManager.Instance.Button);
        }

        IEnumerator GameTitleFadeinOut()
        {
            while (true)
            {
                // Alpha follows the global clock, going from 0 to 1 and back every 2 s; for
                // example, at Time.time 1.5 the alpha is 0.5, so the starting phase depends on
                // when the menu appears.
                GameTitle.GetComponent<Image>().color =
                    new Color(GameTitle.GetComponent<Image>().color.r, GameTitle.GetComponent<Image>().color.g,
                    GameTitle.GetComponent<Image>().color.b, Mathf.PingPong(Time.time,1));
                
                yield return null;
            }
        }
    }
}
