/*
 * Runs the gun picker. Previous and Next cycle through GunMeshObjs, and each step refreshes the
 * name, the price and the play or buy button for the current index. That refresh also stores the
 * shown gun in PlayerPrefs under "gunindex" when it is free or owned, and the equipment screen
 * reads that key. Buy compares the coin total from TotalCoins with the price. It then either
 * passes the price to buyPopUPForGun and opens the buy pop-up, or opens the not-enough-coins
 * panel. Select and Back run the refresh again and return to the equipment panel.
 */
using UnityEngine;
using UnityEngine.UI;
public class Gunselection : MonoBehaviour {
	#region Member Declaration
	public GameObject buyButton;
	public GameObject playButton;
	public GameObject buyPopUp;

	public GameObject GunSelectionMenu;
	public GameObject UnsufficentCoinsForPlayerselection;
	public GameObject currentequpmentmenu;
	public GameObject vehicleMeshObjectParent;
	public GameObject gunMeshObjectParent;
	public GameObject[] GunMeshObjs;
	public Text GunNameText;
	public Text GunPriceDisplayText;
	public Text headingText;
	/// <summary>
	/// Static, so the position is kept while this component is disabled and re-enabled. It starts
	/// at 0 when the class loads.
	/// </summary>
	public static int GunIndex = 0;
	#endregion
	#region Unity basic functions
	// Use this for initialization
	void Start () {
		
	}
	// Update is called once per frame
	void Update () {


	}
	#endregion
	#region Public Functions
	public void OnButtonClick(string ButtonName){
		switch (ButtonName) {
		case "Select":
			DorbeVan.ShowAddBanner (DorbeVan.TeldetixAdPostion.BottomCenter);
			SoundController.Static.PlayClickSound();
			showGunINFO ();
			GunSelectionMenu.SetActive (false);
			currentequpmentmenu.SetActive (true);
			gunMeshObjectParent.SetActive (false);
			SoundController.Static.PlayClickSound();
			break;
		case "Previous":
			SoundController.Static.PlayClickSound();
			showPreviousgun ();

			break;
		case "Next":
			SoundController.Static.PlayClickSound();
			showNextgun ();

			break;
		case "Buy":
			SoundController.Static.PlayClickSound();
			purchaseGun ();
			vehicleMeshObjectParent.SetActive (false);
			gunMeshObjectParent.SetActive (false);
			// Records in MainMenu's shared field that the pending purchase is a gun.
			MainMenu.activeSelection="gun";
			break;
		case "Back":
			DorbeVan.ShowAddBanner (DorbeVan.TeldetixAdPostion.BottomCenter);
			SoundController.Static.PlayClickSound();
			showGunINFO ();
			GunSelectionMenu.SetActive (false);
			currentequpmentmenu.SetActive (true);
			vehicleMeshObjectParent.SetActive (false);
			gunMeshObjectParent.SetActive (false);

			break;

		}
	}
	#endregion
	#region Private Functions
	/// <summary>
	/// Advances with wrap-around. With six meshes, index 5 becomes 6, which exceeds Length - 1 = 5,
	/// so it resets to 0. All meshes are hidden before the new one is shown, so exactly one stays
	/// visible.
	/// </summary>
	void showNextgun(){
		GunIndex++;
		if(GunIndex>GunMeshObjs.Length-1 ){
			GunIndex=0;

		}
		for (int i=0; i<=GunMeshObjs.Length-1 ; i++) {
			GunMeshObjs [i].SetActive (false);
		}
		GunMeshObjs [GunIndex].SetActive (true);
		showGunINFO ();
	}
	/// <summary>
	/// Mirrors showNextgun. Index 0 becomes -1 and wraps to the last slot, Length - 1.
	/// </summary>
	void showPreviousgun(){
		GunIndex--;
		if(GunIndex<0){
			GunIndex=GunMeshObjs.Length-1;

		}
		for (int i=0; i<=GunMeshObjs.Length-1 ; i++) {
			GunMeshObjs [i].SetActive (false);
		}

		GunMeshObjs [GunIndex].SetActive (true);
		showGunINFO ();
	}
	/// <summary>
	/// Updates the labels and buttons for GunIndex. In cases 0 to 2 it also saves the free gun, or
	/// an owned one, under "gunindex"; ownership means a PlayerPrefs flag equal to 1. An index with
	/// no case leaves the UI unchanged.
	/// </summary>
	void showGunINFO(){
		switch (GunIndex) {
		case  0:
			headingText.text="Select Player ";
			GunNameText.text= "Shot Gun";
			GunPriceDisplayText.text = "FREE ";
			playButton.SetActive (true);
			buyButton.SetActive (false);
			PlayerPrefs.SetInt ("gunindex", 0);
			break;

		case  1:
			headingText.text="Select Player ";
			GunNameText.text= "Refill Gun";
			GunPriceDisplayText.text = "1000 ";
			if (PlayerPrefs.GetInt ("isPlayer1Purchased", 0) == 1) {
				GunPriceDisplayText.text = "UnLocked ";
				playButton.SetActive (true);
				buyButton.SetActive (false);
				PlayerPrefs.SetInt ("gunindex", 1);

			} else {
				buyButton.SetActive (true);
				playButton.SetActive (false);
			}
			break;
		case  2:
			headingText.text="Select Player ";
			GunNameText.text= "Sniper Gun";
			GunPriceDisplayText.text = "3000 ";
			if (PlayerPrefs.GetInt ("isPlayer2Purchased", 0) == 1) {
				GunPriceDisplayText.text = "UnLocked ";
				playButton.SetActive (true);
				buyButton.SetActive (false);
				PlayerPrefs.SetInt ("gunindex", 2);

			} else {
				buyButton.SetActive (true);
				playButton.SetActive (false);
			}
			break;

		case 3:
			headingText.text="Select Player ";
			GunNameText.text= "Name : DDD";
			GunPriceDisplayText.text = "4000 ";
			if (PlayerPrefs.GetInt ("isPlayer3Purchased", 0) == 1) {
				GunPriceDisplayText.text = "UnLocked ";
				playButton.SetActive (true);
				buyButton.SetActive (false);
			} else {
				buyButton.SetActive (true);
				playButton.SetActive (false);
			}
			break;
		case  4:
			headingText.text="Select Player ";
			GunNameText.text= "Name : EEE";
			GunPriceDisplayText.text = "5000 ";
			if (PlayerPrefs.GetInt ("isPlayer4Purchased", 0) == 1) {
				GunPriceDisplayText.text = "UnLocked ";
				playButton.SetActive (true);
				buyButton.SetActive (false);
			} else {
				buyButton.SetActive (true);
				playButton.SetActive (false);
			}
			break;

		case 5:
			headingText.text="Select Player ";
			GunNameText.text= "Name : FFF";
			GunPriceDisplayText.text = "7000 ";
			if (PlayerPrefs.GetInt ("isPlayer5Purchased", 0) == 1) {
				GunPriceDisplayText.text = "UnLocked ";
				playButton.SetActive (true);
				buyButton.SetActive (false);
			} else {
				buyButton.SetActive (true);
				playButton.SetActive (false);
			}
			break;


		}
	}
	/// <summary>
	/// Index 0 has no case, since showGunINFO hides its buy button. Each other case checks the coin
	/// total against the price and sets buyPopUPForGun.PlayerCost only when the gun is affordable.
	/// For example, with 2500 coins, index 1 (1000) opens the pop-up but index 2 (3000) opens the
	/// not-enough-coins panel.
	/// </summary>
	void purchaseGun(){

		switch (GunIndex) {
		case  1:
			
			if (TotalCoins.Static.totalCoins >= 1000) {
				buyPopUPForGun.PlayerCost = 1000;
				buyPopUp.SetActive (true);
				GunSelectionMenu.SetActive (false);

			} else {
				UnsufficentCoinsForPlayerselection.SetActive (true);
				GunSelectionMenu.SetActive (false);

			}
			break;
		case 2:

			if (TotalCoins.Static.totalCoins >= 3000) {
				buyPopUPForGun.PlayerCost = 3000;
				buyPopUp.SetActive (true);
				GunSelectionMenu.SetActive (false);

			} else {
				UnsufficentCoinsForPlayerselection.SetActive (true);
				GunSelectionMenu.SetActive (false);

			}
			break;
			
			
		case 3:
		
			if (TotalCoins.Static.totalCoins >= 4000) {
				buyPopUPForGun.PlayerCost = 4000;
				buyPopUp.SetActive (true);
				GunSelectionMenu.SetActive (false);

			} else {
				UnsufficentCoinsForPlayerselection.SetActive (true);
				GunSelectionMenu.SetActive (false);

			}
			break;
		case 4:

			if (TotalCoins.Static.totalCoins >= 5000) {
				buyPopUPForGun.PlayerCost = 5000;
				buyPopUp.SetActive (true);
				GunSelectionMenu.SetActive (false);

			} else {
				UnsufficentCoinsForPlayerselection.SetActive (true);
				GunSelectionMenu.SetActive (false);

			}
			break;
		case 5:

			if (TotalCoins.Static.totalCoins >= 6000) {
				buyPopUPForGun.PlayerCost = 6000;
				buyPopUp.SetActive (true);
				GunSelectionMenu.SetActive (false);

			} else {
				UnsufficentCoinsForPlayerselection.SetActive (true);
				GunSelectionMenu.SetActive (false);

			}
			break;

		}
	}
	#endregion
}
