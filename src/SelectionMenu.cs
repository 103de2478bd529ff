/*
 * Runs a vehicle shop screen. The field i is the index of the vehicle on show. NextVehicle and
 * PreviousVehicle step i with wrap-around and refresh the price text and buttons from prices[i]
 * and a PlayerPrefs flag "Truck" plus the vehicle name. BuyVehicleNow subtracts the price from the
 * "MyScore" balance and sets that flag, and LoadLevel stores the shown vehicle's name in a static
 * field. A rewarded AdColony video adds 1000 through OnV4VCResult and starts a short Animator pop
 * on the money text, which Update times. Start finds UI objects by name, so they must exist and be
 * active when the scene starts.
 */
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Start reads the AudioSource with GetComponent, and this attribute makes Unity add one.
/// </summary>
[RequireComponent(typeof(AudioSource))]
public class SelectionMenu : MonoBehaviour {
	
	public GameObject LoadingScreen;

	/// <summary>
	/// Set by a successful reward; Update counts NosTimer up and clears both after 1.2 seconds.
	/// </summary>
	bool NosPopUp = false;
	float NosTimer = 0;

	Text Txt_AdColony;

	Text Txt_MoneyInBank;
	int Int_CurrentMoney = 0;

	public AudioClip impact;
	AudioSource audio;
	public GameObject[] Vehicle;
	/// <summary>
	/// Indexed in step with Vehicle; a price of exactly 1 is shown as "Free".
	/// </summary>
	public int[] prices;
	public int[] Accel;
	public int[] Nitro;
	public int[] Controlling;
	public int[] TopSpeed;
	Text playersMoney;
	/// <summary>
	/// Index of the vehicle on show, starting at 0 and shared by every method here.
	/// </summary>
	int i;
	public static string SelectedVehicle;
	Text PriceOfCar;
	GameObject BuyNowBtn, UnableToPurchase, PlayButton;
	public GameObject VehiclePrice, PurchasedText;


	void Awake ()
	{
		Txt_AdColony =GameObject.Find ("Txt_AdColony").GetComponent<Text>();
		AdColony.OnVideoFinished = OnVideoFinished;
		AdColony.OnV4VCResult = OnV4VCResult;

	}

	void Start () 
	{
		AdColony.Configure(
			"1.0.2",
			"YOUR_ADCOLONY_APP_ID",
			new string[] { "YOUR_ADCOLONY_ZONE_ID" });

		if (GoogleAnalytics.instance) {
			GoogleAnalytics.instance.LogScreen(Application.loadedLevelName);
		}
		audio = GetComponent<AudioSource> ();
		// i is still 0 here, so the first vehicle is marked as owned each time the screen starts.
		PlayerPrefs.SetInt ("Truck" + Vehicle[i].name, 1);
		PlayButton = GameObject.Find ("Play");
		UnableToPurchase = GameObject.Find ("UnabletoPurchase");
		// Hidden only after GameObject.Find has returned it, because Find returns active objects
		// only.
		UnableToPurchase.SetActive (false);
		BuyNowBtn = GameObject.Find ("BuyNowBtn");
		BuyNowBtn.SetActive (false);
		PriceOfCar = GameObject.Find ("PriceOfCar").GetComponent<Text>();
		playersMoney = GameObject.Find ("PlayersMoneyPref").GetComponent<Text>();
		PriceOfCar.text = "Free" ;
		playersMoney.text= PlayerPrefs.GetInt("MyScore").ToString();
	}
	void	Update ()
	{
		if ((NosPopUp == true)) {
			// Unscaled time lets the pop end even when Time.timeScale is 0.
			NosTimer = NosTimer + Time.unscaledDeltaTime ;
			if(NosTimer >= 1.2f){
				playersMoney.gameObject.GetComponent<Animator>().enabled = false;
				playersMoney.gameObject.GetComponent<RectTransform>().localScale = Vector3.one;
				playersMoney.color = Color.white;
				NosPopUp = false;
				NosTimer = 0;	
			} 
			else {
				playersMoney.gameObject.GetComponent<Animator>().enabled = true;
				
			}
		}
		

		}
	public void NextVehicle()
	{
		audio.PlayOneShot (impact, 0.7f);
		
		// Wraps to the start: with 3 vehicles and i = 2, the else branch hides entry 2 and shows
		// entry 0.
		if (i < Vehicle.Length - 1) {
			Vehicle [i].SetActive (false);
			i++;
			Vehicle [i].SetActive (true);

		} else {
			Vehicle [i].SetActive (false);
			i = 0;
			Vehicle [i].SetActive (true);
		}

		if (prices [i] == 1) {
			PriceOfCar.text = "Free" ;
		} else {
			PriceOfCar.text = prices [i] + "" ;
		}
		
		
		// A flag value other than 1 means not owned, so Play is hidden and the price is shown.
		if (PlayerPrefs.GetInt ("Truck" + Vehicle [i].name) != 1) {
			UnableToPurchase.SetActive (true);
			PlayButton.SetActive (false);
			VehiclePrice.SetActive (true);
			PurchasedText.SetActive(false);
		} else {
			UnableToPurchase.SetActive (false);
			PlayButton.SetActive (true);
			VehiclePrice.SetActive (false);
			PurchasedText.SetActive(true);
		}


		// Buy appears only when the balance covers the price and the vehicle is not owned, e.g.
		// balance 500, price 400, unowned shows it.
		if (PlayerPrefs.GetInt ("MyScore") >= prices[i]) {
			
			if (PlayerPrefs.GetInt ("Truck" + Vehicle [i].name) != 1) {
				BuyNowBtn.SetActive (true);
			} else {
				BuyNowBtn.SetActive (false);
			}
		} else {
			BuyNowBtn.SetActive (false);
		}

		
	}
	public void PreviousVehicle()
	{
		audio.PlayOneShot (impact, 0.7f);
		
		// Mirrors NextVehicle: at i = 0 it jumps to the last entry.
		if (i > 0) {
			Vehicle [i].SetActive (false);
			i--;
			Vehicle [i].SetActive (true);

		} else {
			Vehicle [i].SetActive (false);
			i = Vehicle.Length-1;
			Vehicle [i].SetActive (true);
		}

		if (prices [i] == 1) {
			PriceOfCar.text = "Free" ;
		} else {
			PriceOfCar.text = prices [i] + "" ;
		}
		
		
		if (PlayerPrefs.GetInt ("Truck" + Vehicle [i].name) != 1) {
			UnableToPurchase.SetActive (true);
			PlayButton.SetActive (false);
			VehiclePrice.SetActive (true);
			PurchasedText.SetActive(false);
		} else {
			UnableToPurchase.SetActive (false);
			PlayButton.SetActive (true);
			VehiclePrice.SetActive (false);
			PurchasedText.SetActive(true);
		}


		if (PlayerPrefs.GetInt ("MyScore") >= prices[i]) {
			
			if (PlayerPrefs.GetInt ("Truck" + Vehicle [i].name) != 1) {
				BuyNowBtn.SetActive (true);
			} else {
				BuyNowBtn.SetActive (false);
			}
		} else {
			BuyNowBtn.SetActive (false);
		}

		
	}

	public void BuyVehicleNow()
	{
		audio.PlayOneShot (impact, 0.7f);
		// No balance check is made here; the Buy button is only made visible when MyScore is at
		// least prices[i].
		PlayerPrefs.SetInt ("MyScore",PlayerPrefs.GetInt ("MyScore") - prices [i]);
		playersMoney.text= PlayerPrefs.GetInt("MyScore").ToString();
		BuyNowBtn.SetActive (false);
		PlayerPrefs.SetInt ("Truck" + Vehicle [i].name, 1);
		UnableToPurchase.SetActive (false);
		PlayButton.SetActive (true);
		VehiclePrice.SetActive (false);
		PurchasedText.SetActive(true);
	}
	public void LoadLevel(string Name)
	{
		audio.PlayOneShot (impact, 0.7f);
		// Kept in a static field so the name remains after the scene load below.
		SelectedVehicle = Vehicle [i].name;
		LoadingScreen.SetActive (true);
		Application.LoadLevel(Name);
	}


	public void PlayV4VCAd(string zoneID, bool prePopup, bool postPopup)
	{
		// With no video ready, AdColony is configured again and a message is shown.
		if (AdColony.IsV4VCAvailable(zoneID)) {
			Txt_AdColony.text = string.Empty;
			// prePopup picks OfferV4VC over ShowV4VC; postPopup is passed to either one.
			if (prePopup)
				AdColony.OfferV4VC(postPopup, zoneID);
			else
				AdColony.ShowV4VC(postPopup, zoneID);
		}
		else {
			AdColony.Configure(
				"1.0.2",
				"YOUR_ADCOLONY_APP_ID",
				new string[] { "YOUR_ADCOLONY_ZONE_ID" });

			Txt_AdColony.text = "No Video Available";
		}
	}

	void OnV4VCResult(bool success, string name, int amount)
	{
		if (success) {
			Txt_AdColony.text = string.Empty;
			// The reward is a fixed 1000 whatever amount reports, e.g. a balance of 2500 becomes
			// 3500.
			Int_CurrentMoney = PlayerPrefs.GetInt("MyScore");
			Int_CurrentMoney += 1000;
			PlayerPrefs.SetInt("MyScore", Int_CurrentMoney);
			playersMoney.text= PlayerPrefs.GetInt("MyScore").ToString();
			// Starts the money-text pop that Update stops after 1.2 seconds.
			NosPopUp = true;
		}
		else {
			Txt_AdColony.text = "Video Failed...";
		}
	}

	void OnVideoFinished(bool ad_was_shown)
	{
		// Only enables Buy when affordable and unowned; when the balance is too low the button is
		// left as it is.
		if (PlayerPrefs.GetInt ("MyScore") >= prices[i]) {
			
			if (PlayerPrefs.GetInt ("Truck" + Vehicle [i].name) != 1) {
				BuyNowBtn.SetActive (true);
			} else {
				BuyNowBtn.SetActive (false);
			}
		}

		Txt_AdColony.text = string.Empty;
	}


	public void WatchVideoFun()
	{
		if (GoogleAnalytics.instance) {
			GoogleAnalytics.instance.LogScreen("Watch Video");
		}
		Debug.Log ("button pressed,");
		
		// Plays the rewarded video with no popup before or after it.
		PlayV4VCAd("YOUR_ADCOLONY_ZONE_ID" ,false,false);
		
	}
}
