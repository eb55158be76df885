/*
 * Builds the menu or the game scene by wiring GameObjects and fields by hand, then passes input
 * into it. Menu and Game each begin with Load, which empties the engine and the Shown list, and
 * each ends with one Engine.Frame so that every script's Start runs before the first command. Ui
 * and Row add objects to Shown, and Screen lists those of them that are active in the hierarchy.
 * Click and Touch act on the scripts that are live, then run a frame so the effects settle.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Plays Unity's part: builds the menu scene or the game scene in code, as the Unity scene would
/// hold it, and passes on the player's clicks and the physics engine's touches.
/// </summary>
public static class Scenes {
	/// <summary>
	/// The panels, buttons, meshes and images that the screen lists while they are shown.
	/// </summary>
	static List<GameObject> Shown = new List<GameObject> ();

	#region Scenes
	/// <summary>
	/// All the menu scripts sit on the one Canvas, so Click finds any of them while the Canvas is
	/// active. Of the ten panels, only MainMenu starts shown.
	/// </summary>
	public static void Menu () {
		Load ();
		GameObject canvas = Make ("Canvas");
		MainMenu main = canvas.AddComponent<MainMenu> ();
		CreditsMenu credits = canvas.AddComponent<CreditsMenu> ();
		CurrentEquipment equipment = canvas.AddComponent<CurrentEquipment> ();
		Gunselection guns = canvas.AddComponent<Gunselection> ();
		Playerselection vehicles = canvas.AddComponent<Playerselection> ();
		canvas.AddComponent<TotalCoins> ();
		GameObject mainPanel = Ui ("MainMenu", canvas, true);
		GameObject creditsPanel = Ui ("Credits", canvas, false);
		GameObject loadout = Ui ("Loadout", canvas, false);
		GameObject controlPanel = Ui ("ControlSelection", canvas, false);
		GameObject storePanel = Ui ("Store", canvas, false);
		GameObject gunPanel = Ui ("GunSelection", canvas, false);
		GameObject vehiclePanel = Ui ("VehicleSelection", canvas, false);
		GameObject noCoins = Ui ("InsufficientCoins", canvas, false);
		GameObject gunPopUp = Ui ("GunBuyPopUp", canvas, false);
		GameObject vehiclePopUp = Ui ("VehicleBuyPopUp", canvas, false);
		// The mesh parents are not in Shown, so their own names never appear in Screen. Their Row
		// children appear only while every parent above them is active. VehicleMesh and Nitrous
		// hang under Showcase, so hiding either VehicleMeshes or Showcase hides them.
		GameObject vehicleMeshes = Make ("VehicleMeshes", null, false);
		GameObject showcase = Make ("Showcase", vehicleMeshes);
		GameObject gunMeshes = Make ("GunMeshes", null, false);

		main.MainMenuParent = mainPanel;
		main.CreditsMenuParent = creditsPanel;
		main.StoreMunuParent = storePanel;
		main.PlayerSelectionmenuParent = vehiclePanel;
		main.ExitButton = Ui ("Exit", mainPanel, true);
		main.currentequpmentmenu = loadout;
		credits.CreditsMenuParent = creditsPanel;
		credits.MainMenuParent = mainPanel;

		equipment.MainMenuParent = mainPanel;
		equipment.PlayerSelectionmenuParent = vehiclePanel;
		equipment.currentequpmentmenu = loadout;
		equipment.Gunselectionparent = gunPanel;
		equipment.ControlSelectionMenu = controlPanel;
		equipment.vehicleMeshObjectParent = vehicleMeshes;
		equipment.gunMeshObjectParent = gunMeshes;
		equipment.gunimages = Row ("GunImage", loadout);
		equipment.vehicle = Row ("Vehicle", loadout);

		guns.buyButton = Ui ("GunBuy", gunPanel, false);
		guns.playButton = Ui ("GunPlay", gunPanel, true);
		guns.buyPopUp = gunPopUp;
		guns.GunSelectionMenu = gunPanel;
		guns.UnsufficentCoinsForPlayerselection = noCoins;
		guns.currentequpmentmenu = loadout;
		guns.vehicleMeshObjectParent = vehicleMeshes;
		guns.gunMeshObjectParent = gunMeshes;
		guns.GunMeshObjs = Row ("Gun", gunMeshes);
		guns.GunNameText = Label ("GunName", gunPanel, "Shot Gun");
		guns.GunPriceDisplayText = Label ("GunPrice", gunPanel, "FREE ");
		guns.headingText = Label ("GunHeading", gunPanel, "Select Player ");
		// costText is set after AddComponent. This order works only because the popup is inactive:
		// on an active object, AddComponent calls OnEnable at once, and OnEnable would write to a
		// costText that is still null.
		buyPopUPForGun gunBuy = gunPopUp.AddComponent<buyPopUPForGun> ();
		gunBuy.costText = Label ("GunCost", gunPopUp, "");
		gunBuy.GunSelectionMenu = gunPanel;
		gunBuy.gunMeshObjectParent = gunMeshes;

		vehicles.buyButton = Ui ("VehicleBuy", vehiclePanel, false);
		vehicles.playButton = Ui ("VehiclePlay", vehiclePanel, true);
		vehicles.buyPopUp = vehiclePopUp;
		vehicles.vehicleSelectionMenu = vehiclePanel;
		vehicles.UnsufficentCoinsForPlayerselection = noCoins;
		vehicles.currentequpmentmenu = loadout;
		vehicles.vehicleMeshObjectParent = vehicleMeshes;
		vehicles.gunMeshObjectParent = gunMeshes;
		vehicles.Showcase = showcase;
		vehicles.vehicleMeshObjs = Row ("VehicleMesh", showcase);
		vehicles.Nitrous = Row ("Nitrous", showcase);
		vehicles.vehicleNameText = Label ("VehicleName", vehiclePanel, "vintage cutlass ::   Speed 80km/h");
		vehicles.vehiclePriceDisplayText = Label ("VehiclePrice", vehiclePanel, "FREE ");
		vehicles.headingText = Label ("VehicleHeading", vehiclePanel, "Select Player ");
		buyPopUPForVehicles vehicleBuy = vehiclePopUp.AddComponent<buyPopUPForVehicles> ();
		vehicleBuy.costText = Label ("VehicleCost", vehiclePopUp, "");
		vehicleBuy.vehicleSelectionMenu = vehiclePanel;
		vehicleBuy.vehicleMeshObjectParent = vehicleMeshes;
		// This frame runs each Start, for example TotalCoins loading the saved coins, before any
		// command is read.
		Engine.Frame (1f / 30);
	}

	/// <summary>
	/// The car stands at the origin facing +z. Left zombies walk in +x towards it and right and
	/// middle ones in -x; the middle ones cross ahead of it, through carTrigger.
	/// </summary>
	public static void Game () {
		Load ();
		GameObject car = Make ("Car");
		car.tag = "Player";
		car.AddComponent<Collider> ().radius = 1;
		GameObject body = Make ("Body", car);
		Slot<ZombiestargetLeft> ("ZombiePositionLeft", body, -2, 2);
		Slot<ZombiestargetLeft> ("ZombiePositionLeft", body, -2, -2);
		Slot<ZombiestargetRight> ("ZombiePositionRight", body, 2, 2);
		Slot<ZombiestargetRight> ("ZombiePositionRight", body, 2, -2);
		// The middle zombies start at (25, 0, 10), on this trigger's z, so walking in -x they pass
		// through it at x = 0.
		Collider carTrigger = Place ("carTrigger", car, 0, 10).AddComponent<Collider> ();
		carTrigger.isTrigger = true;
		carTrigger.radius = 1;

		// The template is inactive, so its script never starts or updates. GameController's copies
		// are activated by Instantiate. Fields that point inside the template, such as ZombieAnim
		// and the health bar, are remapped to each copy's own objects. BloodEffect and DeadZombie
		// are separate roots, so every copy shares the same two.
		GameObject zombie = Make ("Zombie", null, false);
		SmartZombieController zombieControl = zombie.AddComponent<SmartZombieController> ();
		zombie.AddComponent<Rigidbody> ();
		zombie.AddComponent<Collider> ();
		zombieControl.ZombieAnim = zombie.AddComponent<Animator> ();
		zombieControl.moveSpeed = 2;
		zombieControl.speed = 10;
		zombieControl.bloodEffect = Make ("BloodEffect", null, false);
		zombieControl.DeadZombie = Make ("DeadZombie", null, false);
		GameObject healthBar = Make ("HealthBar", zombie);
		Serialized (zombieControl, "health", healthBar);
		Serialized (zombieControl, "healthimage", healthBar.AddComponent<Image> ());

		GameObject control = Make ("GameControl");
		GameController game = control.AddComponent<GameController> ();
		game.playerobject = car;
		game.zombie = zombie;
		// GameController indexes this array by (int)side, so the order must stay left, right,
		// middle.
		game.zombieCreatePoints = new[] { Place ("LeftPoint", null, -25, 0).transform, Place ("RightPoint", null, 25, 0).transform, Place ("MiddlePoint", null, 25, 10).transform };
		// Both scripts set their Static in Start, so Program's Show can read
		// playerCarControl.Static and Ace_IngameUiControl.Static only after the frame below.
		control.AddComponent<playerCarControl> ().parent = body;
		control.AddComponent<Ace_IngameUiControl> ().playerhealthimage = Make ("PlayerHealth").AddComponent<Image> ();
		Engine.Frame (1f / 30);
	}

	/// <summary>
	/// Empties the engine and adds the sound object that both scenes hold. Clips are named
	/// placeholders of half a second: there is no sound.
	/// </summary>
	static void Load () {
		Engine.Clear ();
		Shown.Clear ();
		GameObject sound = Make ("Sound");
		SoundController soundControl = sound.AddComponent<SoundController> ();
		sound.AddComponent<AudioSource> ();
		soundControl.thisListner = sound.AddComponent<AudioListener> ();
		soundControl.audioSources = new[] { "Click0", "Click1", "Click2" }.Select (n => Make (n, sound).AddComponent<AudioSource> ()).ToArray ();
		soundControl.bgSound = Make ("Background", sound).AddComponent<AudioSource> ();
		soundControl.ClickSound = Clip ("ClickSound");
		soundControl.zombieCrushSound = Clip ("zombieCrushSound");
		soundControl.healthIncreaseSound = Clip ("healthIncreaseSound");
		soundControl.ClipsName = new[] { "ZomieHit", "ZomieRoar", "ZomieRoar2" };
		soundControl.Clips = soundControl.ClipsName.Select (Clip).ToArray ();
	}
	#endregion

	#region Input
	/// <summary>
	/// The names of the panels, buttons, meshes and images shown now.
	/// </summary>
	public static string Screen () {
		// With the panels as Menu sets them, only MainMenu and Exit pass this filter; GunImage0,
		// for one, stays out until Loadout is shown.
		return string.Join (" ", Shown.Where (g => g.activeInHierarchy).Select (g => g.name));
	}

	/// <summary>
	/// Calls the script's button handler with the button's name, as the UI's button would, within a
	/// frame.
	/// </summary>
	public static void Click (string script, string button) {
		// FindObjectsOfType sees only scripts on active objects, so a buy popup's script cannot be
		// clicked until the popup is shown. With no match, First throws, and Program prints the
		// error.
		MonoBehaviour target = Object.FindObjectsOfType<MonoBehaviour> ().First (s => s.GetType ().Name == script);
		MethodInfo handler = target.GetType ().GetMethod ("OnButtonClick") ?? target.GetType ().GetMethod ("OnButtunClick");
		// If neither method name exists, handler is null and this line throws. DoNotWrapExceptions
		// lets a handler's own exception reach Program with its own message.
		handler.Invoke (target, BindingFlags.DoNotWrapExceptions, null, new object[] { button }, null);
		Engine.Frame (1f / 30);
	}

	/// <summary>
	/// Makes an object tagged and named word touch every zombie, as the physics engine would send
	/// OnTriggerEnter, within a frame.
	/// </summary>
	public static void Touch (string word) {
		GameObject toucher = new GameObject (word) { tag = word };
		Collider hit = toucher.AddComponent<Collider> ();
		// Deactivating the toucher keeps it out of FindObjectsOfType, so the frame's overlap pass
		// never pairs its collider. Only the messages sent below reach the zombies.
		toucher.SetActive (false);
		foreach (SmartZombieController zombie in Object.FindObjectsOfType<SmartZombieController> ())
			zombie.gameObject.SendMessage ("OnTriggerEnter", hit);
		Object.Destroy (toucher);
		Engine.Frame (1f / 30);
	}
	#endregion

	#region Helpers
	static GameObject Make (string name, GameObject parent = null, bool active = true) {
		GameObject made = new GameObject (name);
		made.transform.parent = parent?.transform;
		made.SetActive (active);
		return made;
	}

	static GameObject Ui (string name, GameObject parent, bool active) {
		GameObject made = Make (name, parent, active);
		Shown.Add (made);
		return made;
	}

	/// <summary>
	/// Six objects, the first of them shown.
	/// </summary>
	static GameObject[] Row (string name, GameObject parent) {
		return Enumerable.Range (0, 6).Select (i => Ui (name + i, parent, i == 0)).ToArray ();
	}

	static Text Label (string name, GameObject parent, string text) {
		Text label = Make (name, parent).AddComponent<Text> ();
		label.text = text;
		return label;
	}

	static GameObject Place (string name, GameObject parent, float x, float z) {
		GameObject placed = Make (name, parent);
		placed.transform.position = new Vector3 (x, 0, z);
		return placed;
	}

	static void Slot<T> (string tag, GameObject body, float x, float z) where T : MonoBehaviour, new () {
		GameObject slot = Place (tag, body, x, z);
		slot.tag = tag;
		slot.AddComponent<Collider> ().isTrigger = true;
		slot.AddComponent<T> ();
	}

	/// <summary>
	/// Sets a private [SerializeField] field, as Unity's scene loading does.
	/// </summary>
	static void Serialized (object script, string field, object value) {
		// GetField finds only private fields declared on the script's own class, not on its base
		// classes. With a misspelt name it returns null, and SetValue throws.
		script.GetType ().GetField (field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue (script, value);
	}

	static AudioClip Clip (string name) {
		return AudioClip.Create (name, 22050, 1, 44100, false);
	}
	#endregion
}
