using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A slot on the left of the car where a zombie clings. A zombie takes a free slot out of
/// Avalabletargets and gives it back in its OnDisable.
/// </summary>
public class ZombiestargetLeft : MonoBehaviour {
	public static List<GameObject> Avalabletargets = new List<GameObject> ();

	void Start () {
		Avalabletargets.Add (gameObject);
	}
}
