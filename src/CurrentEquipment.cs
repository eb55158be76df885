/*
 * Shows the saved gun and vehicle choices and sends button presses from the equipment panel to the
 * control, vehicle, gun or main menus. Each frame it reads the "gunindex" and "VehicleIndex"
 * PlayerPrefs keys, which the gun and vehicle selection screens write, and shows the matching
 * image. The vehicle and gun buttons also switch their mesh parents so only the matching 3D
 * preview is visible.
 */
using UnityEngine;

public class CurrentEquipment : MonoBehaviour {
	#region Member Declaration
	public GameObject MainMenuParent;
	public GameObject PlayerSelectionmenuParent;
	public GameObject currentequpmentmenu;
	public GameObject Gunselectionparent;
	public GameObject ControlSelectionMenu;

	public GameObject vehicleMeshObjectParent;
	public GameObject gunMeshObjectParent;
	public GameObject[] gunimages;
	public GameObject[] vehicle;
	#endregion
	#region Unity Functions
	void OnEnable() {

	}
	/// <summary>
	/// Runs every frame, so a choice saved on another screen appears at once. A saved index outside
	/// either array throws.
	/// </summary>
	void Update () {
		foreach (GameObject go in gunimages)
			go.SetActive (false);
		gunimages [PlayerPrefs.GetInt ("gunindex", 0)].SetActive (true);

		foreach (GameObject go in vehicle)
			go.SetActive (false);
		vehicle [PlayerPrefs.GetInt ("VehicleIndex", 0)].SetActive (true);

	}
	#endregion
	#region Public Functions
	public void OnButtunClick(string ButtonName){
		switch (ButtonName) {
		case "ControlSelectionMenu":
			DorbeVan.HideAddBanner ();
			ControlSelectionMenu.SetActive (true);
			currentequpmentmenu.SetActive (false);
			SoundController.Static.PlayClickSound();
			break;
		case "vehicle":
			DorbeVan.HideAddBanner ();
			currentequpmentmenu.SetActive (false);
			PlayerSelectionmenuParent.SetActive (true);
			vehicleMeshObjectParent.SetActive (true);
			SoundController.Static.PlayClickSound();
			gunMeshObjectParent.SetActive (false);

			break;
		case "Gun":
			DorbeVan.HideAddBanner ();
			currentequpmentmenu.SetActive (false);
			Gunselectionparent.SetActive (true);
			gunMeshObjectParent.SetActive (true);
			SoundController.Static.PlayClickSound();
			vehicleMeshObjectParent.SetActive (false);
			break;
		case "Back":
			currentequpmentmenu.SetActive (false);
			MainMenuParent.SetActive (true);
			vehicleMeshObjectParent.SetActive (false);
			gunMeshObjectParent.SetActive (false);
			SoundController.Static.PlayClickSound();
			break;
		}
	}

	#endregion
}
