/*
 * Runs one driving mission: it spawns the chosen level, activates the vehicle whose name matches
 * the menu selection, and puts it and the camera on the level's start point. Each frame it shows
 * the score and speed and burns a fuel countdown. Once the shared static gameStop flag is set, by
 * an empty tank or from elsewhere because it is public, it runs a timed sequence: an end banner,
 * an interstitial ad, then the success or failure panel. Panels are hidden by moving them to y =
 * -1500 and shown by moving them to the origin. The refill button and a successful rewarded video
 * both clear gameStop and adsTiming, so the sequence can run again.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
namespace EVP
{

    public class GameManger : MonoBehaviour
    {
        public GameObject IASMangr;
        public Text NosText;
        /// <summary>
        /// Only entries whose name equals SelectionMenu.SelectedVehicle are activated in OnEnable,
        /// and the Player tag lookup then finds the active one.
        /// </summary>
        public GameObject[] CurVehicel;
        public GameObject AirportWalls;
        VehicleCameraController CamController;
        GameObject target;
        public Text SpeedTxt;
        /// <summary>
        /// Seconds of fuel left, counted down by Time.deltaTime on each frame while the mission is
        /// not stopped.
        /// </summary>
        float FuelLeft;
        public RectTransform fuel;
        /// <summary>
        /// Denominator of the fuel bar and target of a refill; Start sets it to the starting fuel
        /// and FuelRefillBtn raises it to 120.
        /// </summary>
        float FullTank;
        bool preClose;
        public GameObject quitPanel, ControlsPanel, OptionsPanel;
        /// <summary>
        /// Static, so they keep their values across scene loads; Start sets both to false at the
        /// start of each mission.
        /// </summary>
        public static bool gameStop, gameFailed;
        public GameObject MainPanel, MissionSccessPanel, MissionFailedPanel;
        public GameObject FuelEmpty;
        public Text FuelEndsText;
        /// <summary>
        /// Seconds since gameStop became true; FuelFunction uses its time windows to order the
        /// banner, the ad and the panels.
        /// </summary>
        float adsTiming;
        /// <summary>
        /// True while a refill is filling the tank; FuelFunction clears it once FuelLeft reaches
        /// FullTank.
        /// </summary>
        private bool RefillShow;
        public GameObject ObjectPoliceSiren;
        bool siren;
        public GameObject BtnsInputControls;
        string SpeedTEXT;
        public GameObject SirenBtn;
        public RawImage FinishedIAS;

        /// <summary>
        /// This runs before Start, so target, CamController and StartPos are set before Start moves the
        /// car. The level must be spawned first because its StartPos tag is looked up here.
        /// </summary>
        void OnEnable()
        {
            Instantiate(Resources.Load("Levels/1/" + levelsController.CurLevelsName));
            for (int i = 0; i < CurVehicel.Length; i++)
            {
                if (CurVehicel[i].name == SelectionMenu.SelectedVehicle)
                {
                    CurVehicel[i].SetActive(true);
                }
            }
            target = GameObject.FindWithTag("Player");
            CamController = GameObject.FindWithTag("MainCamera").GetComponent<VehicleCameraController>();
            StartPos = GameObject.FindWithTag("StartPos").transform;
        }
        /// <summary>
        /// Hooks the AdColony callbacks early. A GameObject named exactly Txt_AdColony must exist,
        /// or GetComponent is called on null and throws.
        /// </summary>
        void Awake()
        {
            Txt_AdColony = GameObject.Find("Txt_AdColony").GetComponent<Text>();
            AdColony.OnVideoFinished = OnVideoFinished;
            AdColony.OnV4VCResult = OnV4VCResult;
        }

        /// <summary>
        /// StartPos is where each mission begins; RespawnPos is where a successful rewarded video
        /// puts the car back.
        /// </summary>
        Transform StartPos, RespawnPos;
        /// <summary>
        /// Cached while still active in Start because FindGameObjectWithTag does not return
        /// inactive objects; it is shown on failure and hidden after a revive.
        /// </summary>
        GameObject FireEffect;
        // Use this for initialization
        void Start()
        {
            AdColony.Configure("1.0.2", "YOUR_ADCOLONY_APP_ID", new string[] { "YOUR_ADCOLONY_ZONE_ID" });
            Txt_AdColony = GameObject.Find("Txt_AdColony").GetComponent<Text>();
            AdColony.OnVideoFinished = OnVideoFinished;
            AdColony.OnV4VCResult = OnV4VCResult;
            FireEffect = GameObject.FindGameObjectWithTag("Fire");
            FireEffect.SetActive(false);
            RespawnPos = GameObject.FindGameObjectWithTag("Respawn").transform;
            gameFailed = false;
            gameStop = false;
            // The camera is placed with the car, so it starts at the start point instead of where
            // it sits in the scene.
            target.transform.position = CamController.transform.position =  StartPos.transform.position;
            target.transform.rotation = StartPos.transform.rotation;
            // These booster flags are static, so they are cleared here to drop state left from a
            // previous run.
            SpeedBooster.RollerStunt = false;
            SpeedBooster.SpeedBoost = false;
            siren = true;
            AdmobAd.Instance().LoadInterstitialAd(true);

            // The screen never dims during play.
            Screen.sleepTimeout = SleepTimeout.NeverSleep;
         
            // The on-screen driving buttons appear only when tilt steering is off.
            if (VehicleStandardInput.TiltControl)
            {
                BtnsInputControls.SetActive(false);
            }
            else
            {
                BtnsInputControls.SetActive(true);
            }
            // Both result panels start off-screen; FuelFunction moves one of them to the origin
            // when its time comes.
            MissionSccessPanel.transform.localPosition = new Vector3(0, -1500, 0);
            MissionFailedPanel.transform.localPosition = new Vector3(0, -1500, 0);
            FuelEmpty.SetActive(false);
            // A menu value of zero or below falls back to 45 seconds. MenuManager.Start sets 30,
            // so a run entered from the menu starts with 30 seconds.
            if (MenuManager.DynamicFuel <= 0)
            {
                FuelLeft =
            45f;
            }
            else
                FuelLeft = MenuManager.DynamicFuel;
            // Making FullTank equal to the starting fuel makes the bar start at scale 1.
            FullTank =
        FuelLeft;


        }

        /// <summary>
        /// Waits 0.01 s, then hides the object tagged Fire; the tag lookup only finds it while it
        /// is active.
        /// </summary>
        IEnumerator HideFire()
        {
            yield return new WaitForSeconds(0.01f);
            GameObject.FindGameObjectWithTag("Fire").SetActive(false);
        }

        void Update()
        {

            // Reads the score stored under the MyScore PlayerPrefs key again on every frame.
            NosText.text = PlayerPrefs.GetInt("MyScore").ToString();
            FuelFunction();
            // The doubled speed is truncated. A speed of 12.7 becomes 25.4, shown as "25 Km/h".
            // Reversing gives a negative value, so the minus sign is stripped.
            SpeedTEXT = ((int)(target.GetComponent<VehicleController>().speed * 2)).ToString() + " Km/h";
            if (SpeedTEXT.Contains("-"))
                SpeedTEXT = SpeedTEXT.Replace("-", string.Empty);
            SpeedTxt.text = SpeedTEXT;

            // Escape, which Unity also reports for the Android back button, toggles the quit
            // panel.
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                PreClosePanel();
            }
        }
        /// <summary>
        /// Called each frame from Update and orders the end of a mission by the time in adsTiming:
        /// from 1 to 3 s the banner shows and an interstitial is requested, from 3 to 4 s it reads
        /// Loading Advert, from 5 to 6 s the ad is shown, and from 6 to 7 s the banner hides and
        /// the result panel comes on screen. The bounds are exclusive, so a frame landing exactly
        /// on 3, 5 or 6 falls in no window.
        /// </summary>
        void FuelFunction()
        {
            // Fuel burns while the mission runs; an empty tank stops it like any other end.
            if (!gameStop)
            {
                FuelLeft -= Time.deltaTime;
                if (FuelLeft <= 0)
                    gameStop = true;
            }
            // The bar width is the fraction of fuel left: 15 of 30 seconds gives an x scale of
            // 0.5, and after a refill to 120, 30 seconds left gives 0.25.
            fuel.localScale = new Vector3(FuelLeft / FullTank, 1, 1);
            // adsTiming keeps growing while the mission is stopped and is reset only by a finished
            // refill or a revive, so the sequence plays once per stop.
            if (gameStop)
                adsTiming += Time.deltaTime;
            if (adsTiming > 1 && adsTiming < 3)
            {
                // This runs on every frame inside the window, not just once.
                AdmobAd.Instance().LoadInterstitialAd(true);
                FuelEmpty.SetActive(true);

                // An empty tank sets only gameStop, so unless gameFailed was set elsewhere,
                // running out of fuel reads as Mission Accomplished.
                if (gameFailed)
                {
                    FuelEndsText.text = "Mission Failed!";
                    FireEffect.SetActive(true);
                    MainPanel.SetActive(false);
                }
                else
                {
                    FuelEndsText.text = "Mission Accomplished!";
                    MainPanel.SetActive(false);
                }
            }
            if (adsTiming > 3 && adsTiming < 4)
                FuelEndsText.text = "Loading Advert";

            if (adsTiming > 5 && adsTiming < 6)
                AdmobAd.Instance().ShowInterstitialAd();

            if (adsTiming > 6 && adsTiming < 7)
            {
                FuelEmpty.SetActive(false);
                if (gameFailed)
                {
                    MissionFailedPanel.transform.localPosition = Vector3.zero;
                   
                }
                else
                {
                    MissionSccessPanel.transform.localPosition = Vector3.zero;
                }
            }

            // A refill adds 200 per second, so going from 0 to 120 takes 0.6 s. The success panel
            // is pushed off-screen on each frame while it runs.
            if (RefillShow)
            {
                 MissionSccessPanel.transform.localPosition = new Vector3(0, -1500, 0);
                FuelLeft += 200f * Time.deltaTime;
                // The loop stops on the first frame at or over FullTank, so FuelLeft can end a
                // little above it, for example 119 + 200 × 0.016 = 122.2.
                if (FuelLeft >= FullTank)
                {
                    RefillShow = false;
                    gameStop = false;
                    adsTiming = 0;
                }

            }

        }

        /// <summary>
        /// Starts a refill. FullTank becomes 120 whatever the starting fuel was, and FuelFunction
        /// does the filling over the next frames. The main panel returns at once, while gameStop
        /// stays true until the tank is full.
        /// </summary>
        public void FuelRefillBtn()
        {
            IAS_Manager.Instance.ResetMainBanners();
            IAS_Handler.hInstance.LoadTexture();
            if (GoogleAnalytics.instance)
            {
                GoogleAnalytics.instance.LogScreen("Refill");
                print("Refill");
            }
            FullTank =120;
            RefillShow = true;
            MainPanel.SetActive(true);
        }
        /// <summary>
        /// Toggles between the quit panel and the driving UI. Opening it zeroes the car's Rigidbody
        /// velocity but neither pauses time nor sets gameStop, so fuel keeps burning.
        /// </summary>
        void PreClosePanel()
        {
            preClose = !preClose;
            if (preClose)
            {
                target.GetComponent<Rigidbody>().velocity = Vector3.zero;
                quitPanel.SetActive(true); OptionsPanel.SetActive(false); ControlsPanel.SetActive(false);
            }
            else
            {
                quitPanel.SetActive(false); OptionsPanel.SetActive(true); ControlsPanel.SetActive(true);
            }

        }
        /// <summary>
        /// Prints the current level name and loads the scene named Level1, whatever the current
        /// level is.
        /// </summary>
        public void LoadNextLevel()
        {
            string CurName = levelsController.CurLevelsName;
            string Num = CurName.Substring(CurName.Length - 1);
            string Code = CurName[1].ToString();

            print(levelsController.CurLevelsName);

            Application.LoadLevel("Level1");
        }
        /// <summary>
        /// Reloads the current scene; Start then resets the static flags, which the reload alone
        /// would keep.
        /// </summary>
        public void RestartTheGame()
        {
            Application.LoadLevel(Application.loadedLevel);
        }

        public void ResetTheCar()
        {
            target.GetComponent<VehicleController>().ResetVehicle();

        }
        /// <summary>
        /// Uses the same toggle as Escape, so it closes the quit panel only when that panel is
        /// open.
        /// </summary>
        public void BackToGame()
        {
            if (GoogleAnalytics.instance)
            {
                GoogleAnalytics.instance.LogScreen(" Quit No");
                print("No");
            }
            PreClosePanel();
        }
        public void QuitTheGame()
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
                GoogleAnalytics.instance.LogScreen("Rate us");
                print("Rate Us");
            }
            Application.OpenURL(Url);
        }
        public void RestCamera()
        {
            CamController.ChangeCamView();
        }
        public void RaceBrake(int Power)
        {
        }
        /// <summary>
        /// The siren toggles only while an object named T4 exists; otherwise nothing happens.
        /// Because siren starts true, the first press turns the siren object off.
        /// </summary>
        public void PoliceSiren()
        {
            GameObject Police = GameObject.Find("T4");
            if (Police != null)
            {
                siren = !siren;
                if (siren)
                {
                    ObjectPoliceSiren.SetActive(true);

                }
                if (!siren)
                {
                    ObjectPoliceSiren.SetActive(false);
                }
            }
        }
        public void LoadLevel(string LevelName)
        {
            Application.LoadLevel(LevelName);
        }
		/// <summary>
		/// Status label for rewarded video, looked up by name in both Awake and Start.
		/// </summary>
		private Text Txt_AdColony;

		/// <summary>
		/// Offers a rewarded video as a way back after failing; OnV4VCResult applies the reward.
		/// </summary>
		public void SaveMeBtnFunc()
		{
            if (GoogleAnalytics.instance)
            {
                GoogleAnalytics.instance.LogScreen("Save me");
            }
			PlayV4VCAd("YOUR_ADCOLONY_ZONE_ID", false, false);
		}

		/// <summary>
		/// With prePopup the player is first asked through OfferV4VC; otherwise the video plays at
		/// once. When no video is ready, AdColony is configured again and the player is told.
		/// </summary>
		public void PlayV4VCAd(string zoneID, bool prePopup, bool postPopup)
		{
			if (AdColony.IsV4VCAvailable(zoneID))
			{
                Txt_AdColony.text = "";
                if (prePopup)
                {
                    AdColony.OfferV4VC(postPopup, zoneID);
                }
                else
                {
                    AdColony.ShowV4VC(postPopup, zoneID);
                }
			}
			else
			{
				AdColony.Configure("1.0.2", "YOUR_ADCOLONY_APP_ID", new string[] { "YOUR_ADCOLONY_ZONE_ID" });
				Txt_AdColony.text = "No Video Available";
			}
		}

		/// <summary>
		/// AdColony calls this after a rewarded video. On success it undoes the failure: it
		/// rebuilds and heals the vehicle, moves it to RespawnPos, and clears gameStop, adsTiming
		/// and RefillShow so fuel burns again. It also hides the failure panel and the fire and
		/// points the camera at the car again.
		/// </summary>
		private void OnV4VCResult(bool success, string name, int amount)
		{
			// Only set the reward if success is true, as it could be false for a number of reasons
			if (success)
			{
                Txt_AdColony.text = "";
                DestructVehicle.instance.ConstructVehicle();
                DamageBar.instance.ImproveHealth();
                target.transform.position = RespawnPos.transform.position;
                target.transform.rotation = RespawnPos.transform.rotation;
                RefillShow = false;
                gameStop = false;
                adsTiming = 0;
                MissionFailedPanel.transform.localPosition = new Vector3(0, -1500, 0);
                VehicleCameraController.instacne.TargerAftersaveMe();
                MainPanel.SetActive(true);
                FireEffect.SetActive(false);
            }
            else
			{
				Txt_AdColony.text = "Video Failed...";
			}
		}

		private void OnVideoFinished(bool ad_was_shown)
		{
		}
    }
}
