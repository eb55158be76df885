using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The vehicle menu's buy popup. Playerselection sets PlayerCost before it enables the popup; Yes
/// buys the browsed vehicle and No buys nothing, and both return to the vehicle menu.
/// </summary>
public class buyPopUPForVehicles : MonoBehaviour {
	#region Member Declaration
	public static int PlayerCost;
	public Text costText;
	public GameObject vehicleSelectionMenu;
	public GameObject vehicleMeshObjectParent;
	#endregion
	#region Unity Basic Functions
	void OnEnable () {
		costText.text = PlayerCost.ToString ();
	}
	#endregion
	#region Public Functions
	public void OnButtonClick (string ButtonName) {
		switch (ButtonName) {
		case "Yes":
			SoundController.Static.PlayClickSound ();
			TotalCoins.Static.totalCoins -= PlayerCost;
			PlayerPrefs.SetInt ("TotalCoins", TotalCoins.Static.totalCoins);
			// The key that Playerselection reads to mark the vehicle as bought.
			PlayerPrefs.SetInt ("isPlayer" + Playerselection.vehicleIndex + "Purchased", 1);
			closePopUp ();
			break;
		case "No":
			SoundController.Static.PlayClickSound ();
			closePopUp ();
			break;
		}
	}
	#endregion
	#region Private Functions
	/// <summary>
	/// Buy had hidden the vehicle meshes, so they are shown again with the vehicle menu.
	/// </summary>
	void closePopUp () {
		gameObject.SetActive (false);
		vehicleSelectionMenu.SetActive (true);
		vehicleMeshObjectParent.SetActive (true);
	}
	#endregion
}
