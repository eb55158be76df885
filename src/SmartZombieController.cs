/*
 * Drives one zombie that spawns on the left, right or middle of the road, walks and then runs
 * toward the player's car, leaps onto a reserved spot beside it, and clings there draining the
 * player's health until it is killed. Start reads the spawn side from GameController, takes a
 * random target from that side's shared static list, and sets hit points from the saved gun index.
 * OnDisable gives the target back and lowers the side counter. Update runs the state machine in
 * PresentState, while OnTriggerEnter switches it to Attack or dead on contact with slot markers,
 * damaging cars, bullets or the car trigger.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SmartZombieController : MonoBehaviour {
	public float speed;
	public float moveSpeed;
	public GameObject zombiepositionLeft;
	public GameObject zombiepositionRight;
	 Transform thistrans;
	private Rigidbody rigidbody;
	public Animator ZombieAnim;
	private Collider collider;
	public bool isRight;
	public bool isLeft;
	public bool middle;
	/// <summary>
	/// Set from the gun index and lowered per bullet, but the kill checks below read
	/// healthimage.fillAmount instead.
	/// </summary>
	private int zombiehealth;
	public Transform PlayerTransform;
	public GameObject bloodEffect;
	[SerializeField] GameObject health;
	[SerializeField] Image healthimage;

	// Use this for initialization
	private int damagecarhit = 2;
	void Start () {
		
		thistrans = transform;
		rigidbody = GetComponent<Rigidbody> ();
		collider = GetComponent<Collider> ();
		// Overwrites any inspector value, so GameController.Static.playerobject must exist before
		// this zombie starts.
		PlayerTransform = GameController.Static.playerobject.transform;
	
	
		if (GameController.Static.presentstate == GameController.ZombieCreateStates.left) {
		
		
			// Turns the zombie so the local forward that Translate uses in Update runs across the
			// road; right and middle spawns turn the other way.
			thistrans.Rotate (0, 90, 0);
		
		
		
			// When this side's counter is zero, no slot is reserved, no side is set and the
			// gun-based health below is not set.
			if (GameController.Static.numberofzombiesleft == 0) {
			
			
				return;
			
			}
		
			isLeft = true;
			if (isLeft) {
			
			
				// Range with int arguments excludes the maximum, so the index is 0 to Count-1; an
				// empty list gives Range(0,0) = 0 and the indexer throws.
				int randomnumber = UnityEngine.Random.Range (0, ZombiestargetLeft.Avalabletargets.Count);
			
			
				zombiepositionLeft = ZombiestargetLeft.Avalabletargets [randomnumber];
			
			
				// Removing the target keeps two zombies from sharing one slot; OnDisable adds it
				// back.
				ZombiestargetLeft.Avalabletargets.RemoveAt (randomnumber);
			
			
			
			
			
			
			
			}
		
		
		
		
		
		
		
		
		} else if (GameController.Static.presentstate == GameController.ZombieCreateStates.right) {
		
		
			thistrans.Rotate (0, -90, 0);
		
		
		
		
			if (GameController.Static.numberofzombiesright == 0) {
			
			
				return;
			
			}
		
			isRight = true;
		
			if (isRight) {
			
			
				int randomnumber = UnityEngine.Random.Range (0, ZombiestargetRight.Avalabletargets.Count);
			
			
				zombiepositionRight = ZombiestargetRight.Avalabletargets [randomnumber];
			
			
				ZombiestargetRight.Avalabletargets.RemoveAt (randomnumber);
			}
		
		
		
		
		
		
		
		
		}
		
		else if (GameController.Static.presentstate == GameController.ZombieCreateStates.middle) {
		
		
			thistrans.Rotate (0, -90, 0);
		
		
			// Kinematic and trigger together mean physics cannot push this zombie and it only
			// reports overlaps.
			rigidbody.isKinematic = true;
		
		 
			collider.isTrigger = true;
			
			
			
			
			
			
			
		}
		
		
		
		// Gun index 0 gives 4, 1 gives 2, 2 gives 1; any other stored value leaves zombiehealth at
		// 0.
		if (PlayerPrefs.GetInt ("gunindex", 0) == 0) {
		
			zombiehealth = 4;
		}
		
		else if (PlayerPrefs.GetInt ("gunindex", 0) == 1) {
		
					zombiehealth = 2;
		
		}
		
		
		
		else if (PlayerPrefs.GetInt ("gunindex", 0) == 2) {
		
					zombiehealth = 1;
		
		}
		
		
	
	
		
		
		
		
		
	}

	void OnDisable ()
	{
		// Left is checked first, so a zombie only ever returns its own side's target. This also
		// runs when the object is destroyed.
		if (isLeft) {
			ZombiestargetLeft.Avalabletargets.Add (zombiepositionLeft);
			
			GameController.Static.numberofzombiesleft--;
		
		
			// Clears the side's slot flag whether or not this zombie ever reached the car.
			playerCarControl.Static.leftslots = 0;
		}

		else if (isRight) {
			ZombiestargetRight.Avalabletargets.Add (zombiepositionRight);
			
			GameController.Static.numberofzombiesright--;
		
		
			playerCarControl.Static.rightslots = 0;
		}
	
	}
	// Update is called once per frame
	void Update () {
		// Walk turns into run under 20 units, and run turns into jumpToCar when a forward ray hits
		// the player. Attack and dead are only set from OnTriggerEnter. The none state has no
		// case, so the zombie stands still.
		switch (PresentState) {
		case ZombieStates.walk:
		
		
			ZombieAnim.SetBool ("Walk", true);
			// Translate works in local space, so the zombie moves along its facing; the run state
			// uses five times this speed.
			transform.Translate (Vector3.forward * moveSpeed * Time.deltaTime);
			distance = Vector3.Distance (thistrans.position, PlayerTransform.position);
		
		
			health.SetActive (false);
		
		
			if (distance < 20.0f) {
			
			
				PresentState = ZombieStates.run;
			}
		
		
			break;
		
		case ZombieStates.run:
		
			ZombieAnim.SetBool ("Run", true);
			ZombieAnim.SetBool ("Walk", false);
			transform.Translate (Vector3.forward * moveSpeed * 5 * Time.deltaTime);
			distance = Vector3.Distance (thistrans.position, PlayerTransform.position);
			if (distance < 12.0f) {
			
			
				RaycastHit hit;
				Vector3 fwd = transform.TransformDirection (Vector3.forward);
				// The ray reaches 100 units but is only cast once the zombie is within 12.
				if (Physics.Raycast (transform.position, fwd, out hit, 100)) {
				
				
					Debug.DrawRay (transform.position, fwd);
				
				
				
					// Contains matches any tag that includes "Player", not just an exact tag.
					if (hit.collider.tag.Contains ("Player")) {
					
					
						if (isLeft) {
						
						
							// A left zombie whose x is past the player's has overshot. Return
							// leaves Update, so the jump waits for a later frame and the health
							// bar line is skipped for this one.
							if (thistrans.position.x > PlayerTransform.position.x) {
							
							
								return;
							}
						
						
						
						}
						if (isRight) {
						
						
							if (thistrans.position.x < PlayerTransform.position.x) {
							
							
								return;
							}
						
						}
						PresentState = ZombieStates.jumpToCar;
						ZombieAnim.SetBool ("Run", true);
						ZombieAnim.SetBool ("Walk", false);
					}
				
				
				}
			
			
			}
		
		
			health.SetActive (false);
		
		
			break;
		case ZombieStates.jumpToCar:
		
			ZombieAnim.SetBool ("Run", false);
			ZombieAnim.SetBool ("Walk", false);
		
		
		
		
		
			collider.isTrigger = true;
			if (isRight) {
			
			
				// MoveTowards moves at most speed × deltaTime per frame and never overshoots.
				// Reaching the marker fires its trigger, which sets Attack.
				thistrans.position = Vector3.MoveTowards (thistrans.position, zombiepositionRight.transform.position, Time.deltaTime * speed);
			
			
			
			
			
			
			} else if (isLeft) {
			
			
				thistrans.position = Vector3.MoveTowards (thistrans.position, zombiepositionLeft.transform.position, Time.deltaTime * speed);
			
			
			
			
			
			}
		
		
			health.SetActive (false);
		
		
		
			break;
		case ZombieStates.Attack:
		
			// Runs every frame while attached: the zombie is parented to the car so it rides
			// along, its side's slot is marked taken, and DecreasePlayerHealth is called once per
			// frame.
			rigidbody.isKinematic = true;
			speed = 0;
		
			ZombieAnim.SetBool ("Attack", true);
			ZombieAnim.SetBool ("Walk", false);
		
		
			thistrans.parent = playerCarControl.Static.parent.transform;
		
			if (isLeft && thistrans.parent == playerCarControl.Static.parent.transform) {
			
		
				playerCarControl.Static.leftslots = 1;
			}
		
			else if (isRight && thistrans.parent == playerCarControl.Static.parent.transform) {
			
			
				playerCarControl.Static.rightslots = 1;
			
			
			}
			
			
			
			
			
			collider.isTrigger = true;
		
		
			health.SetActive (true);
		
			Ace_IngameUiControl.Static.DecreasePlayerHealth ();
		
			break;
		case ZombieStates.dead:
		
	
			ZombieAnim.SetBool ("death", true);
		
			break;
		
		}
	
	
	
	
	}
	
	public enum ZombieStates
	{
		walk,jumpToCar,Attack,dead,none,run
	}
public ZombieStates PresentState ;

public GameObject DeadZombie;


	float distance;
	/// <summary>
	/// Once no camera renders the zombie it is destroyed, which runs OnDisable and frees its
	/// target.
	/// </summary>
	void OnBecameInvisible() {

	
Destroy(gameObject);

	}

	/// <summary>
	/// Latches the first slot contact so the zombie attaches only once.
	/// </summary>
	bool isOnce = false;
	void OnTriggerEnter(Collider Hit){

		if (Hit.tag == null) {
		
		
			Debug.Log ("no tag obj is " + Hit.name);
		}
		
		
		
		// The marker tag must match the zombie's own side. While nitro is active, touching the
		// slot kills the zombie instead of attaching it.
		if (Hit.tag == "ZombiePositionLeft" &&  PresentState != ZombieStates.dead && !isOnce && isLeft) {
			if (Ace_IngameUiControl.Static.isN2o) {
			
			
				PresentState = ZombieStates.dead;
			
			
				// The 2.5 s delay leaves time for the death animation.
				Destroy (gameObject, 2.5f);
			
				Ace_IngameUiControl.Static.inGameKillsCount ++;
				Ace_IngameUiControl.Static.inGameCashCount += 15;
			
			
			
			
			} else if (!Ace_IngameUiControl.Static.isN2o) {
			
			
				rigidbody.isKinematic = true;
			
			
			
			
				isOnce = true;
			
			
			
			
				PresentState = ZombieStates.Attack;
			
			
			
			
				// Snaps onto the marker so the zombie sits exactly on the slot.
				thistrans.position = Hit.gameObject.transform.position;
			
			
			
			
				SoundController.Static.playSoundFromName ("ZomieHit");
			
			
			
			
			}
		
		
		} else
		if (Hit.tag == "ZombiePositionRight" &&  PresentState != ZombieStates.dead && !isOnce && isRight) {
			if (Ace_IngameUiControl.Static.isN2o) {
			
			
				PresentState = ZombieStates.dead;
			
			
				Destroy (gameObject, 2.5f);
			
				Ace_IngameUiControl.Static.inGameKillsCount ++;
				Ace_IngameUiControl.Static.inGameCashCount += 15;
			
			} else if (!Ace_IngameUiControl.Static.isN2o) {
			
			
				rigidbody.isKinematic = true;
			
			
			
			
				isOnce = true;
			
			
			
			
				PresentState = ZombieStates.Attack;
			
			
			
			
				thistrans.position = Hit.gameObject.transform.position;
			
			
			
			
				SoundController.Static.playSoundFromName ("ZomieHit");
			
			
			
			
			}
		
		
		}
		// Each damaging-car contact removes 0.5 of the fill, and Image clamps fillAmount to 0..1.
		// A full bar goes 1 → 0.5 → 0, so the exact == 0 test holds on the second hit.
		if (Hit.tag.Contains ("Damagecars")) {
			SoundController.Static.playSoundFromName ("ZomieHit");
			
			
			SoundController.Static.playSoundFromName ("ZomieRoar");
		
			damagecarhit--;
			healthimage.fillAmount = healthimage.fillAmount - 0.5f;
			if (healthimage.fillAmount == 0 && PresentState != ZombieStates.dead) {
			
			
				PresentState = ZombieStates.dead;
			
			
				Destroy (gameObject, 2.5f);
			
				Ace_IngameUiControl.Static.inGameKillsCount ++;
				Ace_IngameUiControl.Static.inGameCashCount += 15;
				// Unparenting leaves the body behind instead of carrying it with the car, and this
				// side's slot flag is cleared.
				transform.parent = null;
			
			
				if (isLeft) {
					playerCarControl.Static.leftslots = 0;
				} else if (isRight) {
					playerCarControl.Static.rightslots = 0;
				}
				Ace_IngameUiControl.Static.DecreasePlayerHealth ();
			
			
			
			
			}
		
		
		
		
		
		}
		//bullet hit
		if (Hit.tag.Contains ("Bullets")) {
		
			SoundController.Static.playSoundFromName ("ZomieRoar2");
		
			SoundController.Static.PlayZombieCrushSound ();
		
			zombiehealth--;
		
			GameObject blood = Instantiate (bloodEffect, Hit.transform.position, Hit.transform.rotation, gameObject.transform);
		
		
		
			Destroy (blood, 2);
		
			// Gun 0 removes 0.25, gun 1 removes 0.5 and gun 2 removes 1, so a full bar dies after
			// 4, 2 or 1 bullets, the same counts as zombiehealth. Any other index leaves the bar
			// unchanged.
			if (PlayerPrefs.GetInt ("gunindex", 0) == 0) {
			
		
				healthimage.fillAmount = healthimage.fillAmount - 0.25f;
			
			}
		
			else if (PlayerPrefs.GetInt ("gunindex", 0) == 1) {
			
		
				healthimage.fillAmount = healthimage.fillAmount - 0.5f;
			
			}
		
			else if (PlayerPrefs.GetInt ("gunindex", 0) == 2) {
			
		
					healthimage.fillAmount = healthimage.fillAmount - 1;
			
			}
		
			if (healthimage.fillAmount <= 0 && PresentState != ZombieStates.dead) {
			
			
				PresentState = ZombieStates.dead;
			
			
			
			
				Destroy (gameObject, 2.5f);
			
				Ace_IngameUiControl.Static.inGameKillsCount ++;
				Ace_IngameUiControl.Static.inGameCashCount += 5;
				transform.parent = null;
			
			
				if (isLeft) {
					playerCarControl.Static.leftslots = 0;
				} else if (isRight) {
					playerCarControl.Static.rightslots = 0;
				}
			
			
			
			
			
			
			
			
				// A bullet kill heals the player by 0.25, capped at 1. For example, health 0.8
				// would become 1.05, so it is set to 1 instead.
				if (playerCarControl.Static.health + 0.25f <= 1) {
				
				
					SoundController.Static.PlayHealthIncreaseSound ();
					playerCarControl.Static.health += 0.25f;
					Ace_IngameUiControl.Static.playerhealthimage.fillAmount += 0.25f;
				
				} else {
				
				
				
				
				
					SoundController.Static.PlayHealthIncreaseSound ();
				
				
				
					playerCarControl.Static.health = 1f;
					Ace_IngameUiControl.Static.playerhealthimage.fillAmount = 1f;
				}

			}
		
		
		} else {
			// Only non-bullet contacts reach this branch. Destroy takes effect at the end of the
			// frame, so the sound, score and DeadZombie effect below still run; the effect is
			// removed after 1.1 s.
			if (Hit.name.Contains ("carTrigger")) {
			
			
				collider.isTrigger = true;
			
			
				Destroy (gameObject);
		
				SoundController.Static.playSoundFromName ("ZomieRoar");
				Ace_IngameUiControl.Static.inGameKillsCount++;
				Ace_IngameUiControl.Static.inGameCashCount += 5;
		

				GameObject effect = Instantiate (DeadZombie, Hit.gameObject.transform.position, Hit.gameObject.transform.rotation);
				Destroy (effect, 1.1f);
			}
		}
	
	}
}
