/*
 * Runs the main menu: Escape shows a quit prompt or leaves the controls screen, screens are logged
 * to Google Analytics, and levels load behind a loading screen and an interstitial ad. It also
 * sets the static values a mission reads: DynamicFuel becomes 30 in Start, and TiltControl is set
 * before a scene loads.
 */
using UnityEngine;
using System.Collections;
namespace EVP
{
    public class MenuManager : MonoBehaviour
    {

        public GameObject LoadingScreen;
        bool PreClose;

        public GameObject quitPanel;
        /// <summary>
        /// Static, so it lasts across the scene change; GameManger.Start uses it as the starting
        /// fuel in seconds.
        /// </summary>
        public static float DynamicFuel;

        public GameObject GameControls, mainpanel;
        /// <summary>
        /// While true, Update shows the controls screen and hides the main panel on every frame.
        /// </summary>
        bool ControlsShown;
        public AudioClip impact;
        private AudioSource audio;

        void Awake()
        {
            AdmobAd.Instance().LoadInterstitialAd(true);
        }
        // Use this for initialization
        void Start()
        {
            AdColony.Configure(
                "1.0.2",
                "YOUR_ADCOLONY_APP_ID",
                new string[] { "YOUR_ADCOLONY_MENU_ZONE_ID", "YOUR_ADCOLONY_ZONE_ID" });

            audio = GetComponent<AudioSource>();
            if (GoogleAnalytics.instance)
            {
                GoogleAnalytics.instance.LogScreen("Menu");
                print("Menu");
            }
            Screen.sleepTimeout = SleepTimeout.NeverSleep;
            quitPanel.SetActive(false);
            DynamicFuel = 30;
            GameControls.SetActive(false);
        }
        // Update is called once per frame
        void Update()
        {
            if (ControlsShown)
            {
                GameControls.SetActive(true);
                mainpanel.SetActive(false);
            }
            else
            {
                GameControls.SetActive(false);
            }
            if (Input.GetKeyDown(KeyCode.Escape))
            {
             PreClosePanel();
            }
        }
        /// <summary>
        /// Escape first leaves the controls screen; only when that screen is not shown does it
        /// toggle the quit panel.
        /// </summary>
        void PreClosePanel()
        {
            if (ControlsShown)
            {
                ControlsShown = false; mainpanel.SetActive(true);
            }
            else
            {
                PreClose = !PreClose;
                

                    if (PreClose)
                    {
                        quitPanel.SetActive(true);
                    }
                    else
                    {
                        quitPanel.SetActive(false);
                    }
                
            }

        }
        /// <summary>
        /// Shows the loading screen and the interstitial, then waits one second before the scene
        /// loads.
        /// </summary>
        public void LoadLevel(string LevelName)
        {
            LoadingScreen.SetActive(true);
            AdmobAd.Instance().ShowInterstitialAd();

            StartCoroutine(WaitAndPrint(1.0f, LevelName));
        }
        IEnumerator WaitAndPrint(float waitTime,string LevelName)
        {
            yield return new WaitForSeconds(waitTime);
            // Tilt is turned off on this path, so missions entered here show the on-screen
            // buttons.
            VehicleStandardInput.TiltControl = false;
            Application.LoadLevel(LevelName);
            audio.PlayOneShot(impact, 0.7f);
            
        }
        public void BackToMain()
        {
            PreClosePanel();
            if (GoogleAnalytics.instance)
            {
                GoogleAnalytics.instance.LogScreen("Quit No");
               
                print("Quit No");
            }
        }
       public void ExitTheGame()
        {
            if (GoogleAnalytics.instance)
            {
                GoogleAnalytics.instance.LogScreen("Quit Yes");
                print("Yes");
            }
            Application.Quit();
        }

        public void OpenUrl(string Url)
        {
            if (GoogleAnalytics.instance)
            {
                GoogleAnalytics.instance.LogScreen("Rate Us");
                print("Rate Us");
            }
            Application.OpenURL(Url);
        }
        public void ControlsScreen()
        {
            ControlsShown = true;
        }
        /// <summary>
        /// Stores the steering mode in the static TiltControl and loads the scene named Level
        /// straight away, with no loading screen or ad.
        /// </summary>
        public void MobileControls(bool tilt)
        {
            VehicleStandardInput.TiltControl = tilt;
            Application.LoadLevel("Level");
        }
    }
}
