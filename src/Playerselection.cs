/*
 * Runs the vehicle picker. It works like the gun picker but also cycles one Nitrous object per
 * vehicle and spins the Showcase while it is active. Previous and Next change the static
 * vehicleIndex, show the matching mesh and Nitrous object, and refresh the name, speed, price and
 * the play or buy button. Free or owned vehicles are saved under "VehicleIndex", which the
 * equipment screen reads every frame. Buy compares the TotalCoins total with the price, then
 * either passes the price to buyPopUPForVehicles and opens the pop-up, or opens the
 * not-enough-coins panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class Playerselection : MonoBehaviour {
	#region Member Declaration
	public GameObject buyButton;
	public GameObject playButton;
	public GameObject buyPopUp;
	public GameObject vehicleSelectionMenu;
	public GameObject UnsufficentCoinsForPlayerselection;
	public GameObject currentequpmentmenu;
	public GameObject vehicleMeshObjectParent;
	public GameObject gunMeshObjectParent;
	public GameObject Showcase;

	public GameObject[] vehicleMeshObjs;
	/// <summary>
	/// Runs parallel to vehicleMeshObjs, since both are indexed in the same loop. It needs at least
	/// as many entries, or the show methods throw.
	/// </summary>
	public GameObject[] Nitrous;
	public Text vehicleNameText;
	public Text vehiclePriceDisplayText;
	public Text headingText;
	/// <summary>
	/// Static, so the chosen position is kept between visits to this screen. It starts at 0.
	/// </summary>
	public static int vehicleIndex = 0;
	/// <summary>
	/// Degrees per second about the Y axis. Update multiplies it by Time.deltaTime so the spin does
	/// not depend on frame rate; for example, 10 turns the showcase once every 36 seconds.
	/// </summary>
	public float carRotationSpeed=10;
	#endregion
	#region Unity Basic Functions
	// Use this for initialization
	void Start () {

	}
	// Update is called once per frame
	void Update () {
		if(Showcase.activeSelf){

		Showcase.transform.Rotate(0,carRotationSpeed*Time.deltaTime,0);
		}

	}
	#endregion
	#region Public Voids
	public void OnButtonClick(string ButtonName){
		switch (ButtonName) {
		case "Select":
			DorbeVan.ShowAddBanner (DorbeVan.TeldetixAdPostion.BottomCenter);
			SoundController.Static.PlayClickSound();
			showvehicleINFO ();
			vehicleSelectionMenu.SetActive (false);
			currentequpmentmenu.SetActive (true);
			vehicleMeshObjectParent.SetActive (false);
			gunMeshObjectParent.SetActive (false);
			break;

		case "Previous":
			SoundController.Static.PlayClickSound();
			showPreviousvehicle ();

			break;
		case "Next":
			SoundController.Static.PlayClickSound();
			showNextvehicle ();

			break;
		case "Buy":
			SoundController.Static.PlayClickSound();
			purchaseVehicle ();
			vehicleMeshObjectParent.SetActive (false);
			gunMeshObjectParent.SetActive (false);
			// Marks the pending purchase as a vehicle in MainMenu's shared field.
			MainMenu.activeSelection = "player";
			break;

		case "Back":
			SoundController.Static.PlayClickSound();
			showvehicleINFO ();
			vehicleSelectionMenu.SetActive (false);
			currentequpmentmenu.SetActive (true);
			vehicleMeshObjectParent.SetActive (false);
			gunMeshObjectParent.SetActive (false);

			break;
		}
	}
	#endregion
	#region Private Voids
	/// <summary>
	/// Wraps past the end: with six vehicles, index 5 becomes 6 and resets to 0. Every mesh and
	/// Nitrous object is hidden first, so only the current pair stays visible.
	/// </summary>
	void showNextvehicle(){
		vehicleIndex++;
		if (vehicleIndex > vehicleMeshObjs.Length - 1) {
			vehicleIndex = 0;

		}
		for (int i=0; i<=vehicleMeshObjs.Length-1 ; i++) {
			vehicleMeshObjs [i].SetActive (false);
			Nitrous[i].SetActive(false);
		}
		vehicleMeshObjs [vehicleIndex].SetActive (true);
		Nitrous [vehicleIndex].SetActive (true);
		showvehicleINFO ();
	}
	/// <summary>
	/// Wraps below zero: index 0 becomes -1 and resets to Length - 1.
	/// </summary>
	void showPreviousvehicle(){
		vehicleIndex--;
		if (vehicleIndex < 0) {
			vehicleIndex = vehicleMeshObjs.Length - 1;

		}
		for (int i=0; i<=vehicleMeshObjs.Length-1 ; i++) {
			vehicleMeshObjs [i].SetActive (false);
			Nitrous[i].SetActive(false);
		}

		vehicleMeshObjs [vehicleIndex].SetActive (true);

		Nitrous [vehicleIndex].SetActive (true);
		showvehicleINFO ();
	}
	/// <summary>
	/// Every paid case saves its index once its flag, isPlayer1Purchased through
	/// isPlayer5Purchased, equals 1. So an owned vehicle becomes the equipped one just by being
	/// shown. An unowned one leaves the earlier saved choice in place, and an index with no case
	/// changes nothing.
	/// </summary>
	void showvehicleINFO(){
		switch (vehicleIndex) {
		case  0:
			headingText.text="Select Player ";
			vehicleNameText.text= "vintage cutlass ::   Speed 80km/h";
			vehiclePriceDisplayText.text = "FREE ";
			playButton.SetActive (true);
			buyButton.SetActive (false);
			PlayerPrefs.SetInt ("VehicleIndex", 0);
			break;

		case  1:
			headingText.text="Select Player ";
			vehicleNameText.text= "Miltry car  ::   Speed 90km/h";
			vehiclePriceDisplayText.text = "1000 ";
			if (PlayerPrefs.GetInt ("isPlayer1Purchased", 0) == 1) {
				vehiclePriceDisplayText.text = "UnLocked ";
				playButton.SetActive (true);
				buyButton.SetActive (false);
				PlayerPrefs.SetInt ("VehicleIndex", 1);
			} else {
				buyButton.SetActive (true);
				playButton.SetActive (false);
			}
			break;
		case  2:
			headingText.text="Select Player ";
			vehicleNameText.text= "Max Rig  ::   Speed 110km/h";
			vehiclePriceDisplayText.text = "3000 ";
			if (PlayerPrefs.GetInt ("isPlayer2Purchased", 0) == 1) {
				vehiclePriceDisplayText.text = "UnLocked ";
				playButton.SetActive (true);
				buyButton.SetActive (false);
				PlayerPrefs.SetInt ("VehicleIndex", 2);
			} else {
				buyButton.SetActive (true);
				playButton.SetActive (false);
			}
			break;

		case 3:
			headingText.text="Select Player ";
			vehicleNameText.text= "Name : DDD";
			vehiclePriceDisplayText.text = "4000 ";
			if (PlayerPrefs.GetInt ("isPlayer3Purchased", 0) == 1) {
				vehiclePriceDisplayText.text = "UnLocked ";
				playButton.SetActive (true);
				buyButton.SetActive (false);
				PlayerPrefs.SetInt ("VehicleIndex", 3);
			} else {
				buyButton.SetActive (true);
				playButton.SetActive (false);
			}
			break;
		case  4:
			headingText.text="Select Player ";
			vehicleNameText.text= "Name : EEE";
			vehiclePriceDisplayText.text = "5000 ";
			if (PlayerPrefs.GetInt ("isPlayer4Purchased", 0) == 1) {
				vehiclePriceDisplayText.text = "UnLocked ";
				playButton.SetActive (true);
				buyButton.SetActive (false);
				PlayerPrefs.SetInt ("VehicleIndex", 4);
			} else {
				buyButton.SetActive (true);
				playButton.SetActive (false);
			}
			break;

		case 5:
			headingText.text="Select Player ";
			vehicleNameText.text= "Name : FFF";
			vehiclePriceDisplayText.text = "7000 ";
			if (PlayerPrefs.GetInt ("isPlayer5Purchased", 0) == 1) {
				vehiclePriceDisplayText.text = "UnLocked ";
				playButton.SetActive (true);
				buyButton.SetActive (false);
				PlayerPrefs.SetInt ("VehicleIndex", 5);
			} else {
				buyButton.SetActive (true);
				playButton.SetActive (false);
			}
			break;


		}
	}
	/// <summary>
	/// Index 0 is free and has no case. For the others, the coin total must reach the price before
	/// buyPopUPForVehicles.PlayerCost is set and the pop-up opens. For example, 4000 coins buys
	/// index 3 (4000) because the test is &gt;=, but not index 4 (5000). Both outcomes hide this
	/// menu.
	/// </summary>
	void purchaseVehicle(){

		switch (vehicleIndex) {
		case  1:

			if (TotalCoins.Static.totalCoins >= 1000) {
				buyPopUPForVehicles.PlayerCost = 1000;
				buyPopUp.SetActive (true);
				vehicleSelectionMenu.SetActive (false);

			} else {
				UnsufficentCoinsForPlayerselection.SetActive (true);
				vehicleSelectionMenu.SetActive (false);

			}
			break;
		case 2:

			if (TotalCoins.Static.totalCoins >= 3000) {
				buyPopUPForVehicles.PlayerCost = 3000;
				buyPopUp.SetActive (true);
				vehicleSelectionMenu.SetActive (false);

			} else {
				UnsufficentCoinsForPlayerselection.SetActive (true);
				vehicleSelectionMenu.SetActive (false);

			}
			break;


		case 3:

			if (TotalCoins.Static.totalCoins >= 4000) {
				buyPopUPForVehicles.PlayerCost = 4000;
				buyPopUp.SetActive (true);
				vehicleSelectionMenu.SetActive (false);

			} else {
				UnsufficentCoinsForPlayerselection.SetActive (true);
				vehicleSelectionMenu.SetActive (false);

			}
			break;
		case 4:

			if (TotalCoins.Static.totalCoins >= 5000) {
				buyPopUPForVehicles.PlayerCost = 5000;
				buyPopUp.SetActive (true);
				vehicleSelectionMenu.SetActive (false);

			} else {
				UnsufficentCoinsForPlayerselection.SetActive (true);
				vehicleSelectionMenu.SetActive (false);

			}
			break;
		case 5:

			if (TotalCoins.Static.totalCoins >= 6000) {
				buyPopUPForVehicles.PlayerCost = 6000;
				buyPopUp.SetActive (true);
				vehicleSelectionMenu.SetActive (false);

			} else {
				UnsufficentCoinsForPlayerselection.SetActive (true);
				vehicleSelectionMenu.SetActive (false);

			}
			break;

		}

	}
	#endregion

}
