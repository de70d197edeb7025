/*
 * Wraps the UM_AdManager calls for one banner and one interstitial. Start initialises the ad
 * manager, creates a bottom-centred banner and hides it at once, and the show and hide methods
 * then toggle it by its stored id.
 */
using Games.nortevo;
using UnityEngine;

namespace Games.nortevo
{
    public class IntegrationManager : MonoBehaviour
    {
        public static IntegrationManager Instance;


        /// <summary>
        /// This is the id returned by CreateAdBanner in Start; ShowBannerAd and HideBanner depend
        /// on Start having run first.
        /// </summary>
        int bannerId1;

        private void Awake()
        {
            Instance = this;
        }
        // Start is called before the first frame update
        void Start()
        {
            UM_AdManager.Init();
            bannerId1 = UM_AdManager.CreateAdBanner(TextAnchor.LowerCenter, GADBannerSize.BANNER);
            UM_AdManager.HideBanner(bannerId1);
        }


        public void ShowInterstitial()
        {
            UM_AdManager.ShowInterstitialAd();
        }

        public void LoadInterstitial()
        {
            UM_AdManager.LoadInterstitialAd();
        }

        public void ShowBannerAd()
        {
           UM_AdManager.ShowBanner(bannerId1);
        }

        public void HideBanner()
        {
            UM_AdManager.HideBanner(bannerId1);
        }
    }
}
