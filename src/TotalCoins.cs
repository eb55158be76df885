using UnityEngine;

/// <summary>
/// The player's coins, saved under "TotalCoins". The selection menus compare them with an item's
/// cost before the buy popup opens.
/// </summary>
public class TotalCoins : MonoBehaviour {
	#region Member Declaration
	public static TotalCoins Static;
	public int totalCoins;
	#endregion
	#region Unity Basic Functions
	void Start () {
		Static = this;
		totalCoins = PlayerPrefs.GetInt ("TotalCoins", 0);
	}
	#endregion
}
