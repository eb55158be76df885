using UnityEngine;

/// <summary>
/// Holds the player's car and creates the zombies on the left, the right and the middle in turn.
/// </summary>
public class GameController : MonoBehaviour {
	#region Member Declaration
	public static GameController Static;
	public GameObject playerobject;
	public enum ZombieCreateStates { left, right, middle }
	public ZombieCreateStates presentstate;
	public int numberofzombiesleft, numberofzombiesright;
	public GameObject zombie;
	/// <summary>
	/// One point for each ZombieCreateStates, in its order.
	/// </summary>
	public Transform[] zombieCreatePoints;
	public float createInterval = 3;
	float createTimer;
	int nextSide;
	#endregion
	#region Unity Basic Functions
	void Start () {
		Static = this;
	}
	/// <summary>
	/// Every createInterval seconds the next side in turn gets a zombie. A left or right side with
	/// no free slot is passed over that time. SmartZombieController's Start reads presentstate and
	/// the side's counter.
	/// </summary>
	void Update () {
		createTimer += Time.deltaTime;
		if (createTimer < createInterval)
			return;
		createTimer = 0;
		ZombieCreateStates side = (ZombieCreateStates)nextSide;
		nextSide = (nextSide + 1) % 3;
		if (side == ZombieCreateStates.left) {
			if (ZombiestargetLeft.Avalabletargets.Count == 0)
				return;
			numberofzombiesleft++;
		} else if (side == ZombieCreateStates.right) {
			if (ZombiestargetRight.Avalabletargets.Count == 0)
				return;
			numberofzombiesright++;
		}
		presentstate = side;
		Transform point = zombieCreatePoints [(int)side];
		Instantiate (zombie, point.position, point.rotation);
	}
	#endregion
}
