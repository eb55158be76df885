/*
 * Runs the main menu. On start it shows the banner through DorbeVan and sets Time.timeScale to 1,
 * so time runs at normal speed on this screen. It then sends button names to store pages, the
 * equipment panel, credits or quitting.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour {
	/// <summary>
	/// Static, so it persists across scenes. Gunselection and Playerselection set it to "gun" or
	/// "player" when Buy is pressed.
	/// </summary>
	public static string activeSelection =string.Empty;
	#region Member Declaration
	public GameObject MainMenuParent;

	public GameObject CreditsMenuParent;
	public GameObject StoreMunuParent;
	public GameObject PlayerSelectionmenuParent;
	public GameObject ExitButton;
	public GameObject currentequpmentmenu;
	#endregion

	#region UnityBasicFunctions
	void Start () {
		DorbeVan.ShowAddBanner (DorbeVan.TeldetixAdPostion.BottomCenter);
		Time.timeScale = 1;


	}


	#endregion

	#region Public Voids
	public void OnButtunClick(string ButtonName){
		switch (ButtonName) {



		case "btnRateUs":
			SoundController.Static.PlayClickSound();
			Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Games,+Inc.");
			break;
		case "btnMoreGame":
			SoundController.Static.PlayClickSound();
			Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Games,+Inc.");

			break;
		case "Play":
			SoundController.Static.PlayClickSound();
			MainMenuParent.SetActive (false);
			currentequpmentmenu.SetActive (true);
			SoundController.Static.PlayClickSound();

			// "ADDS_NUM" cycles through 0, 1 and 2. A press at 0 or 1 shows an interstitial and
			// adds one; a press at 2 resets it to 0 and calls ShowUnityAd. So every third Play
			// press gets the latter, and any other stored value shows no ad.
			if (PlayerPrefs.GetInt ("ADDS_NUM", 0) == 0 || PlayerPrefs.GetInt ("ADDS_NUM", 0) == 1) {

				DorbeVan.ShowInterstitial ();
				PlayerPrefs.SetInt ("ADDS_NUM", PlayerPrefs.GetInt ("ADDS_NUM", 0) + 1);
			} else if (PlayerPrefs.GetInt ("ADDS_NUM", 0) == 2) {
				PlayerPrefs.SetInt ("ADDS_NUM", 0);
				DorbeVan.ShowUnityAd ();
			}

			break;
		case "More":
			Application.OpenURL (string.Empty);
			Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Games,+Inc");
			SoundController.Static.PlayClickSound();

			break;

		case "Credits":
			SoundController.Static.PlayClickSound();
			MainMenuParent.SetActive (false);
			CreditsMenuParent.SetActive (true);
			SoundController.Static.PlayClickSound();

			break;

		case "Exit":
			SoundController.Static.PlayClickSound();

			Application.Quit ();
			break;

		}
	}
	#endregion
}
