using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The in-game screen: the player's health bar, the nitro state, and the kills and cash counted.
/// </summary>
public class Ace_IngameUiControl : MonoBehaviour {
	#region Member Declaration
	public static Ace_IngameUiControl Static;
	public Image playerhealthimage;
	public bool isN2o;
	public int inGameKillsCount, inGameCashCount;
	/// <summary>
	/// A clinging zombie takes this much health every frame.
	/// </summary>
	public float healthDecreaseStep = 0.001f;
	#endregion
	void Start () {
		Static = this;
	}
	public void DecreasePlayerHealth () {
		playerCarControl.Static.health -= healthDecreaseStep;
		playerhealthimage.fillAmount = playerCarControl.Static.health;
	}
}
