using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The gun menu's buy popup. Gunselection sets PlayerCost before it enables the popup; Yes buys the
/// browsed gun and No buys nothing, and both return to the gun menu.
/// </summary>
public class buyPopUPForGun : MonoBehaviour {
	#region Member Declaration
	public static int PlayerCost;
	public Text costText;
	public GameObject GunSelectionMenu;
	public GameObject gunMeshObjectParent;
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
			// The key that Gunselection reads to mark the gun as bought.
			PlayerPrefs.SetInt ("isPlayer" + Gunselection.GunIndex + "Purchased", 1);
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
	/// Buy had hidden the gun meshes, so they are shown again with the gun menu.
	/// </summary>
	void closePopUp () {
		gameObject.SetActive (false);
		GunSelectionMenu.SetActive (true);
		gunMeshObjectParent.SetActive (true);
	}
	#endregion
}
