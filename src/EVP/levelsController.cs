/*
 * Drives a level-select screen that offers three environments. Start logs the screen to Google
 * Analytics when an instance exists and shows the first environment image. OpenEnvroinment
 * switches which image and which level group are visible. OpenLevel keeps the chosen level name in
 * a static field and then loads the "Level1" scene.
 */
using UnityEngine;
namespace EVP{
	public class levelsController : MonoBehaviour {
		public GameObject[] EImage;
		public GameObject[] ELevels;
		public static string CurLevelsStatus;
		public GameObject LoadingScreen;
		// Use this for initialization
		void Start ()
		{
		 

			if (GoogleAnalytics.instance) {
				GoogleAnalytics.instance.LogScreen(Application.loadedLevelName);
			}
			EImage [0].SetActive (true);
		}
		public static string  CurLevelsName;
		// Update is called once per frame
		void Update () {
			
		}
		public void OpenLevel(string LevelName)
		{
			// The static field outlives this component after the scene changes, so the name is
			// kept across the load.
			CurLevelsName = LevelName;
			Application.LoadLevel ("Level1");
			LoadingScreen.SetActive (true);
		}
		public void BackToVehicles()
		{
			Application.LoadLevel ("VehicleSelection");
		}
		public void OpenEnvroinment(string Ename)
		{
		
			// Each branch makes entry n-1 of both arrays active and hides the other two, so both
			// arrays need at least three entries; any other name changes nothing.
			if (Ename == "E1") {
				EImage [0].SetActive (true);
				EImage [1].SetActive (false);
				EImage [2].SetActive (false);
				ELevels [0].SetActive (true);
				ELevels [1].SetActive (false);
				ELevels [2].SetActive (false);
			}
			if (Ename == "E2") {
				EImage [1].SetActive (true);
				EImage [0].SetActive (false);
				EImage [2].SetActive (false);
				ELevels [1].SetActive (true);
				ELevels [0].SetActive (false);
				ELevels [2].SetActive (false);
			}
			if (Ename == "E3") {
				EImage [2].SetActive (true);
				EImage [0].SetActive (false);
				EImage [1].SetActive (false);
				ELevels [2].SetActive (true);
				ELevels [0].SetActive (false);
				ELevels [1].SetActive (false);
			}
		}
		
	}

}
