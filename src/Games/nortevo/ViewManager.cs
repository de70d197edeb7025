/*
 * Keeps one UI_View visible at a time. Start hides all four views and then shows the main menu,
 * and ChangeView hides the current view before showing and recording the new one.
 */
using Games.nortevo;
using UnityEngine;

namespace Games.nortevo
{
    public class ViewManager : MonoBehaviour
    {
        public static ViewManager Instance;

        public UI_View ViewMainMenu;
        public UI_View ViewInGame;
        public UI_View ViewGameOver;
        public UI_View ViewSuccess;
        [HideInInspector] public UI_View CurrentView;

        private void Awake()
        {
            Instance = this;
        }

        // Start is called before the first frame update
        void Start()
        {
            ViewMainMenu.HideUI();
            ViewInGame.HideUI();
            ViewGameOver.HideUI();
            ViewSuccess.HideUI();
            ChangeView(ViewMainMenu);


        }

        public void ChangeView(UI_View NewView)
        {
            // CurrentView is null only before the first call.
            if (CurrentView != null)
                CurrentView.HideUI();

            CurrentView = NewView;
            CurrentView.ShowUI();
        }
    }
}
