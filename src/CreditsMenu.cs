/*
 * Handles the credits screen's buttons; "Back" hides the credits panel, shows the main menu again
 * and plays the click sound.
 */
using UnityEngine;
using UnityEngine.UI;

public class CreditsMenu : MonoBehaviour {

	#region Member declarations
	public GameObject CreditsMenuParent;
	public GameObject MainMenuParent;
	#endregion


	private void Start () {

	}

	private void Update () {

	}

	public void OnButtonClick (string ButtonName) {
		//Back
		switch (ButtonName) {

		case "Back":
			CreditsMenuParent.SetActive(false);
			MainMenuParent.SetActive(true);
			SoundController.Static.PlayClickSound();
			break;

		}

	}
	
}
