/*
 * Tests drive the menus and the driving scene through the Scenes and Engine helpers: Load wipes
 * PlayerPrefs, resets the static gun and vehicle indexes and empties both static target lists,
 * then builds a menu or game scene. Menu tests click buttons by script and name, then compare the
 * Scenes.Screen string, Text contents, coins and saved prefs. Zombie tests advance time with
 * Until, which runs 1/30 s frames until a condition holds. Output swaps Console.Out to catch the
 * ad, url and sound lines. These statics and the console writer are shared by every test, which is
 * why the assembly turns off parallel runs.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;
using ZombieStates = SmartZombieController.ZombieStates;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Each test loads a scene through the start's scene builders, then clicks and runs frames as a
/// player would.
/// </summary>
public class GameTests {
	#region Menus
	[Fact]
	public void MainMenuOpensLoadoutCreditsAndStorePageAndQuits () {
		Load (false);
		Assert.Equal ("MainMenu Exit", Scenes.Screen ());
		Scenes.Click ("MainMenu", "Play");
		Assert.Equal ("Loadout GunImage0 Vehicle0", Scenes.Screen ());
		// Play has moved to the loadout, so the main menu is rebuilt before Credits is clicked.
		Load (false);
		Scenes.Click ("MainMenu", "Credits");
		Assert.Equal ("Credits", Scenes.Screen ());
		// Output catches what the rate button writes; only the "open url:" line has to appear
		// among the lines.
		Assert.Contains ("open url: https://play.google.com/store/apps/developer?id=Example+Games,+Inc.", Output (() => Scenes.Click ("MainMenu", "btnRateUs")));
		bool quit = false;
		Action quitting = () => quit = true;
		// Application.quitting is static, so the handler is removed again right after the click
		// and does not fire in later tests.
		Application.quitting += quitting;
		Scenes.Click ("MainMenu", "Exit");
		Application.quitting -= quitting;
		Assert.True (quit);
	}

	[Fact]
	public void CreditsBackShowsMainMenu () {
		Load (false);
		Scenes.Click ("MainMenu", "Credits");
		Scenes.Click ("CreditsMenu", "Back");
		Assert.Equal ("MainMenu Exit", Scenes.Screen ());
	}

	[Fact]
	public void LoadoutShowsSavedGunAndVehicleAndOpensItsScreens () {
		Load (false);
		// Prefs are written after Load, which deletes all prefs, and before Play, so the loadout
		// shows gun 2 and vehicle 1; the gun screen still opens at Gun0, as asserted below.
		PlayerPrefs.SetInt ("gunindex", 2);
		PlayerPrefs.SetInt ("VehicleIndex", 1);
		Scenes.Click ("MainMenu", "Play");
		Assert.Equal ("Loadout GunImage2 Vehicle1", Scenes.Screen ());
		Scenes.Click ("CurrentEquipment", "Gun");
		Assert.Equal ("GunSelection GunPlay Gun0", Scenes.Screen ());
		Scenes.Click ("Gunselection", "Back");
		Scenes.Click ("CurrentEquipment", "vehicle");
		Assert.Equal ("VehicleSelection VehiclePlay VehicleMesh0 Nitrous0", Scenes.Screen ());
		Scenes.Click ("Playerselection", "Back");
		Scenes.Click ("CurrentEquipment", "Back");
		Assert.Equal ("MainMenu Exit", Scenes.Screen ());
		Scenes.Click ("MainMenu", "Play");
		Scenes.Click ("CurrentEquipment", "ControlSelectionMenu");
		Assert.Equal ("ControlSelection", Scenes.Screen ());
	}

	[Fact]
	public void GunSelectionBrowsesAndSelects () {
		Load (false);
		Scenes.Click ("MainMenu", "Play");
		Scenes.Click ("CurrentEquipment", "Gun");
		Scenes.Click ("Gunselection", "Next");
		Assert.Equal ("GunSelection GunBuy Gun1", Scenes.Screen ());
		// Gun 1 is locked: its screen shows the Buy button and a price of 1000 with a trailing
		// space.
		Assert.Equal (("Refill Gun", "1000 "), (Text ("GunName"), Text ("GunPrice")));
		Scenes.Click ("Gunselection", "Previous");
		Assert.Equal ("GunSelection GunPlay Gun0", Scenes.Screen ());
		Assert.Equal (("Shot Gun", "FREE "), (Text ("GunName"), Text ("GunPrice")));
		Scenes.Click ("Gunselection", "Select");
		Assert.Equal ("Loadout GunImage0 Vehicle0", Scenes.Screen ());
	}

	[Fact]
	public void VehicleSelectionBrowsesWithNitrousAndTurnsShowcase () {
		Load (false);
		Scenes.Click ("MainMenu", "Play");
		Scenes.Click ("CurrentEquipment", "vehicle");
		Transform showcase = Object.FindObjectsOfType<Playerselection> () [0].Showcase.transform;
		// The showcase rotation's y component grows when Next is clicked, which is how the test
		// sees that it turned.
		float turned = showcase.rotation.y;
		Scenes.Click ("Playerselection", "Next");
		Assert.True (showcase.rotation.y > turned);
		Assert.Equal ("VehicleSelection VehicleBuy VehicleMesh1 Nitrous1", Scenes.Screen ());
		Assert.Equal (("Miltry car  ::   Speed 90km/h", "1000 "), (Text ("VehicleName"), Text ("VehiclePrice")));
		Scenes.Click ("Playerselection", "Previous");
		Assert.Equal ("VehicleSelection VehiclePlay VehicleMesh0 Nitrous0", Scenes.Screen ());
		Scenes.Click ("Playerselection", "Select");
		Assert.Equal ("Loadout GunImage0 Vehicle0", Scenes.Screen ());
	}

	[Fact]
	public void BuyingChecksCoinsAndYesUnlocksGun () {
		// With the coins a fresh Load gives, the 1000 cost is out of reach; the second pass sets
		// 5000 first.
		Load (false);
		Scenes.Click ("MainMenu", "Play");
		Scenes.Click ("CurrentEquipment", "Gun");
		Scenes.Click ("Gunselection", "Next");
		Scenes.Click ("Gunselection", "Buy");
		Assert.Equal ("InsufficientCoins", Scenes.Screen ());
		Load (false);
		TotalCoins.Static.totalCoins = 5000;
		Scenes.Click ("MainMenu", "Play");
		Scenes.Click ("CurrentEquipment", "Gun");
		Scenes.Click ("Gunselection", "Next");
		Scenes.Click ("Gunselection", "Buy");
		Assert.Equal ("GunBuyPopUp", Scenes.Screen ());
		Assert.Equal ("1000", Text ("GunCost"));
		Scenes.Click ("buyPopUPForGun", "No");
		Assert.Equal ("GunSelection GunBuy Gun1", Scenes.Screen ());
		Assert.Equal (5000, TotalCoins.Static.totalCoins);
		Scenes.Click ("Gunselection", "Buy");
		Scenes.Click ("buyPopUPForGun", "Yes");
		// Yes takes the cost off the coins, 5000 - 1000 = 4000, in memory and in the TotalCoins
		// pref alike.
		Assert.Equal ((4000, 4000), (TotalCoins.Static.totalCoins, PlayerPrefs.GetInt ("TotalCoins")));
		// Previous then Next redraws gun 1, which now shows Play and "UnLocked ".
		Scenes.Click ("Gunselection", "Previous");
		Scenes.Click ("Gunselection", "Next");
		Assert.Equal ("GunSelection GunPlay Gun1", Scenes.Screen ());
		Assert.Equal ("UnLocked ", Text ("GunPrice"));
		Scenes.Click ("Gunselection", "Select");
		Assert.Equal ("Loadout GunImage1 Vehicle0", Scenes.Screen ());
	}

	[Fact]
	public void PlayShowsTwoInterstitialsThenVideo () {
		Load (false);
		string shown = Output (() => {
			for (int i = 0; i < 4; i++)
				Scenes.Click ("MainMenu", "Play");
		});
		// Four Plays give interstitial, interstitial, video, interstitial, so the third Play shows
		// a video; non-ad lines are filtered out first.
		Assert.Equal (new[] { "ad: interstitial", "ad: interstitial", "ad: video", "ad: interstitial" }, Lines (shown).Where (l => l.StartsWith ("ad:")));
	}

	[Fact]
	public void BrowsingWrapsAtBothEnds () {
		Load (false);
		Scenes.Click ("MainMenu", "Play");
		Scenes.Click ("CurrentEquipment", "Gun");
		// Previous from gun 0 wraps to gun 5, and the Next below wraps back to gun 0; vehicles do
		// the same at 303 and 305.
		Scenes.Click ("Gunselection", "Previous");
		Assert.Equal (("Name : FFF", "GunSelection GunBuy Gun5"), (Text ("GunName"), Scenes.Screen ()));
		Scenes.Click ("Gunselection", "Next");
		Assert.Equal ("Shot Gun", Text ("GunName"));
		Scenes.Click ("Gunselection", "Back");
		Scenes.Click ("CurrentEquipment", "vehicle");
		Scenes.Click ("Playerselection", "Previous");
		Assert.Equal ("VehicleSelection VehicleBuy VehicleMesh5 Nitrous5", Scenes.Screen ());
		Scenes.Click ("Playerselection", "Next");
		Assert.Equal ("vintage cutlass ::   Speed 80km/h", Text ("VehicleName"));
	}

	[Fact]
	public void UnlockedGunSavesItsIndexLockedOneDoesNot () {
		Load (false);
		// Per the asserts below, this pref makes gun 2 count as owned: browsing onto it saves 2,
		// browsing onto locked gun 1 leaves gunindex unset, shown as the default -1, and keeps 2.
		PlayerPrefs.SetInt ("isPlayer2Purchased", 1);
		Scenes.Click ("MainMenu", "Play");
		Scenes.Click ("CurrentEquipment", "Gun");
		Scenes.Click ("Gunselection", "Next");
		Assert.Equal (-1, PlayerPrefs.GetInt ("gunindex", -1));
		Scenes.Click ("Gunselection", "Next");
		Assert.Equal (2, PlayerPrefs.GetInt ("gunindex", -1));
		Scenes.Click ("Gunselection", "Previous");
		Assert.Equal (2, PlayerPrefs.GetInt ("gunindex", -1));
	}

	[Fact]
	public void ExactlyTheCostBuysVehicle () {
		Load (false);
		// Coins equal to the 1000 cost are enough; afterwards the coins are 0 and
		// isPlayer1Purchased is 1, while the screen still shows the Buy button.
		TotalCoins.Static.totalCoins = 1000;
		Scenes.Click ("MainMenu", "Play");
		Scenes.Click ("CurrentEquipment", "vehicle");
		Scenes.Click ("Playerselection", "Next");
		Scenes.Click ("Playerselection", "Buy");
		Assert.Equal (("VehicleBuyPopUp", "1000"), (Scenes.Screen (), Text ("VehicleCost")));
		Scenes.Click ("buyPopUPForVehicles", "Yes");
		Assert.Equal ("VehicleSelection VehicleBuy VehicleMesh1 Nitrous1", Scenes.Screen ());
		Assert.Equal ((0, 1), (TotalCoins.Static.totalCoins, PlayerPrefs.GetInt ("isPlayer1Purchased")));
		// Vehicle 3 is two Nexts further on; 4000 coins are enough to buy it here, and Select puts
		// it in the loadout.
		TotalCoins.Static.totalCoins = 4000;
		Scenes.Click ("Playerselection", "Next");
		Scenes.Click ("Playerselection", "Next");
		Scenes.Click ("Playerselection", "Buy");
		Scenes.Click ("buyPopUPForVehicles", "Yes");
		Scenes.Click ("Playerselection", "Select");
		Assert.Equal ("Loadout GunImage0 Vehicle3", Scenes.Screen ());
	}

	[Fact]
	public void UnknownButtonChangesNothing () {
		Load (false);
		// An unknown button on each of the five scripts prints nothing and leaves the main menu
		// showing.
		string heard = Output (() => {
			foreach (string script in new[] { "MainMenu", "CreditsMenu", "CurrentEquipment", "Gunselection", "Playerselection" })
				Scenes.Click (script, "Nope");
		});
		Assert.Equal ("", heard);
		Assert.Equal ("MainMenu Exit", Scenes.Screen ());
	}
	#endregion

	#region Sound
	[Fact]
	public void ClicksOverlapOnThreeSourcesAndMuteToggles () {
		Load (false);
		SoundController sound = SoundController.Static;
		bool[] playing = new bool[3];
		// Counting down matches the order the clicks start the three sources: the first click
		// starts the last source, the third the first, and all three stay playing together.
		for (int i = 2; i >= 0; i--) {
			sound.PlayClickSound ();
			playing [i] = true;
			Assert.Equal (playing, sound.audioSources.Select (s => s.isPlaying));
		}
		string heard = Output (() => {
			// Each named sound writes "sound: " and its name; ZomieRoar is spelled as the
			// controller expects.
			sound.playSoundFromName ("ZomieRoar");
			sound.PlayZombieCrushSound ();
			sound.PlayHealthIncreaseSound ();
		});
		Assert.Equal (new[] { "sound: ZomieRoar", "sound: zombieCrushSound", "sound: healthIncreaseSound" }, Lines (heard));
		// A 0.2 engine input is expected to give a background pitch of 1.48, compared to three
		// decimals.
		sound.changePitchEngine (0.2f);
		Assert.Equal (1.48f, sound.bgSound.pitch, 3);
		// Muted, a click writes nothing; toggling again brings the click line back.
		sound.ToggleMute ();
		Assert.Equal ("", Output (sound.PlayClickSound));
		sound.ToggleMute ();
		Assert.Equal ("sound: ClickSound", Output (sound.PlayClickSound).Trim ());
	}
	#endregion

	#region Zombies
	[Fact]
	public void LeftZombieTakesSlotRunsLeapsClingsAndDrainsHealth () {
		Load (true);
		// The first zombie goes left, takes one of the two left targets and raises the left
		// counter to 1.
		Until (() => Zombies ().Length == 1);
		SmartZombieController zombie = Zombies () [0];
		Assert.True (zombie.isLeft);
		Assert.Equal ((1, 1), (ZombiestargetLeft.Avalabletargets.Count, GameController.Static.numberofzombiesleft));
		Until (() => zombie.PresentState == ZombieStates.run);
		Until (() => zombie.PresentState == ZombieStates.jumpToCar);
		// The zombie runs, leaps and then clings, sitting exactly on its left position object.
		Until (() => zombie.PresentState == ZombieStates.Attack);
		Assert.Equal (zombie.zombiepositionLeft.transform.position, zombie.transform.position);
		Until (() => Zombies ().Length == 3);
		Assert.Equal (1, playerCarControl.Static.leftslots);
		// Zombies come in the order left, right, middle; other tests rely on this, taking index 0
		// as left and 2 as middle.
		Assert.Equal (new[] { "left", "right", "middle" }, Zombies ().Select (z => z.isLeft ? "left" : z.isRight ? "right" : "middle"));
		Assert.True (playerCarControl.Static.health < 1);
	}

	[Fact]
	public void SideWithoutFreeSlotIsPassedOver () {
		Load (true);
		// With no left targets free, the first zombie is sent right.
		ZombiestargetLeft.Avalabletargets.Clear ();
		Until (() => Zombies ().Length == 1);
		Assert.True (Zombies () [0].isRight);
	}

	[Fact]
	public void LeftZombieMadeWhileCounterIsZeroTakesNoSlot () {
		Load (true);
		// createInterval is made huge so the controller spawns nothing; the zombie is instantiated
		// directly at spawn point 0, bypassing the controller's counter.
		GameController.Static.createInterval = float.MaxValue;
		Transform point = GameController.Static.zombieCreatePoints [0];
		SmartZombieController zombie = Object.Instantiate (GameController.Static.zombie, point.position, point.rotation).GetComponent<SmartZombieController> ();
		Until (() => zombie.PresentState == ZombieStates.jumpToCar);
		Engine.Frame (1f / 30);
		// Destroying it after the leap, plus one frame, must leave both left targets free and the
		// counter at 0.
		Object.Destroy (zombie.gameObject);
		Engine.Frame (1f / 30);
		Assert.Equal ((2, 0), (ZombiestargetLeft.Avalabletargets.Count, GameController.Static.numberofzombiesleft));
	}

	[Fact]
	public void BulletsKillClingingZombieHealAndFreeSlot () {
		ClingingLeftZombie (0);
		// Gun 0 needs four bullet hits; the kill heals 0.25, so 0.5 becomes 0.75.
		playerCarControl.Static.health = 0.5f;
		for (int i = 0; i < 4; i++)
			Scenes.Touch ("Bullets");
		Assert.Equal (ZombieStates.dead, Zombies () [0].PresentState);
		// A fifth touch on the dead zombie adds no kill: one kill, 5 cash.
		Scenes.Touch ("Bullets");
		Assert.Equal ((1, 5), (Ace_IngameUiControl.Static.inGameKillsCount, Ace_IngameUiControl.Static.inGameCashCount));
		Assert.Equal (0.75f, playerCarControl.Static.health, 2);
		Until (() => Zombies ().Length == 0);
		// Once the zombie is gone its slot is back: two left targets, counter 0, leftslots 0.
		Assert.Equal ((2, 0, 0), (ZombiestargetLeft.Avalabletargets.Count, GameController.Static.numberofzombiesleft, playerCarControl.Static.leftslots));
	}

	/// <summary>
	/// Hits needed per gun index: 0 takes 4, 1 takes 2, 2 takes 1; the loop fires all but the last.
	/// </summary>
	[Theory]
	[InlineData (0, 4)]
	[InlineData (1, 2)]
	[InlineData (2, 1)]
	public void BulletHitsByGunAndHealCappedAtFull (int gun, int hits) {
		SmartZombieController zombie = ClingingLeftZombie (gun);
		playerCarControl.Static.health = 0.9f;
		for (int i = 1; i < hits; i++)
			Scenes.Touch ("Bullets");
		Assert.Equal (ZombieStates.Attack, zombie.PresentState);
		Scenes.Touch ("Bullets");
		Assert.Equal (ZombieStates.dead, zombie.PresentState);
		// 0.9 + 0.25 is capped at 1; the stub's Image clamps fillAmount to 1 as well.
		Assert.Equal ((1f, 1f), (playerCarControl.Static.health, Ace_IngameUiControl.Static.playerhealthimage.fillAmount));
	}

	[Fact]
	public void TwoCarDamageHitsKill () {
		SmartZombieController zombie = ClingingLeftZombie (0);
		// Car damage kills in two hits and pays 15 cash; the third touch after death adds nothing.
		Scenes.Touch ("Damagecars");
		Assert.Equal (ZombieStates.Attack, zombie.PresentState);
		Scenes.Touch ("Damagecars");
		Assert.Equal (ZombieStates.dead, zombie.PresentState);
		Scenes.Touch ("Damagecars");
		Assert.Equal ((1, 15, 0), (Ace_IngameUiControl.Static.inGameKillsCount, Ace_IngameUiControl.Static.inGameCashCount, playerCarControl.Static.leftslots));
	}

	[Fact]
	public void CarTriggerKillsMiddleZombieAtOnceAndLeavesDeadZombie () {
		Load (true);
		// Index 2 is the middle zombie, which dies on the car's trigger without clinging; it pays
		// 5 cash and leaves an object named DeadZombie.
		Until (() => Zombies ().Length == 3);
		SmartZombieController middle = Zombies () [2];
		Until (() => !Zombies ().Contains (middle));
		Assert.Equal ((1, 5), (Ace_IngameUiControl.Static.inGameKillsCount, Ace_IngameUiControl.Static.inGameCashCount));
		Assert.Contains (Object.FindObjectsOfType<GameObject> (), g => g.name == "DeadZombie");
	}

	[Fact]
	public void WithNitroZombieReachingSlotDies () {
		Load (true);
		Until (() => Zombies ().Length == 1);
		GameController.Static.createInterval = float.MaxValue;
		// With nitro on, the zombie dies on reaching its slot, paying 15 cash, and its target
		// returns once it is removed.
		Ace_IngameUiControl.Static.isN2o = true;
		Until (() => Zombies () [0].PresentState == ZombieStates.dead);
		Assert.Equal ((1, 15, 0), (Ace_IngameUiControl.Static.inGameKillsCount, Ace_IngameUiControl.Static.inGameCashCount, playerCarControl.Static.leftslots));
		Until (() => Zombies ().Length == 0);
		Assert.Equal (2, ZombiestargetLeft.Avalabletargets.Count);
	}

	[Fact]
	public void LeftZombiePastTheCarDoesNotLeap () {
		Load (true);
		Until (() => Zombies ().Length == 1);
		SmartZombieController zombie = Zombies () [0];
		// The zombie is moved to x = 5 and turned half round; after one frame it must still be
		// running, not leaping.
		zombie.transform.position = new Vector3 (5, 0, 0);
		zombie.transform.Rotate (0, 180, 0);
		zombie.PresentState = ZombieStates.run;
		Engine.Frame (1f / 30);
		Assert.Equal (ZombieStates.run, zombie.PresentState);
	}
	#endregion

	#region Helpers
	static void Load (bool game) {
		// Statics outlive a scene rebuild, so indexes and target lists are reset by hand; stale
		// targets would change which side a zombie takes.
		PlayerPrefs.DeleteAll ();
		Gunselection.GunIndex = 0;
		Playerselection.vehicleIndex = 0;
		ZombiestargetLeft.Avalabletargets.Clear ();
		ZombiestargetRight.Avalabletargets.Clear ();
		if (game)
			Scenes.Game ();
		else
			Scenes.Menu ();
	}

	/// <summary>
	/// The first zombie, a left one, clinging to the car, with no more zombies created.
	/// </summary>
	static SmartZombieController ClingingLeftZombie (int gun) {
		// gunindex is saved before the first zombie is awaited; spawning stops once that zombie
		// exists, so it stays the only one.
		Load (true);
		PlayerPrefs.SetInt ("gunindex", gun);
		Until (() => Zombies ().Length == 1);
		GameController.Static.createInterval = float.MaxValue;
		SmartZombieController zombie = Zombies () [0];
		Until (() => zombie.PresentState == ZombieStates.Attack);
		return zombie;
	}

	static SmartZombieController[] Zombies () {
		// Tests index this array, relying on the spawn order checked at 396.
		return Object.FindObjectsOfType<SmartZombieController> ();
	}

	static void Until (Func<bool> done) {
		// At most 1000 frames of 1/30 s, about 33 s of game time; the final Assert fails the test
		// instead of looping forever, and checks done once more.
		for (int i = 0; i < 1000 && !done (); i++)
			Engine.Frame (1f / 30);
		Assert.True (done ());
	}

	static string Text (string name) {
		// Single throws unless exactly one Text has that name.
		return Object.FindObjectsOfType<Text> ().Single (t => t.name == name).text;
	}

	static string Output (Action act) {
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter ();
		Console.SetOut (output);
		try {
			act ();
		} finally {
			// The console writer is restored in finally so a throwing act cannot leave later
			// output captured.
			Console.SetOut (console);
		}
		return output.ToString ();
	}

	static string[] Lines (string text) {
		// Empty entries are dropped, so a trailing newline adds no empty last line.
		return text.Split (Environment.NewLine, StringSplitOptions.RemoveEmptyEntries);
	}
	#endregion
}
