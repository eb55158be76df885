using UnityEngine;

/// <summary>
/// The player's car as the zombies see it: the body they ride on, the taken slots and the health.
/// </summary>
public class playerCarControl : MonoBehaviour {
	#region Member Declaration
	public static playerCarControl Static;
	public GameObject parent;
	/// <summary>
	/// 1 while a zombie clings on that side.
	/// </summary>
	public int leftslots, rightslots;
	/// <summary>
	/// From 0 to 1.
	/// </summary>
	public float health = 1;
	#endregion
	void Start () {
		Static = this;
	}
}
