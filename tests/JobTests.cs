/*
 * Boots the game afresh for each test, then drives it with text commands passed to Game.Do and
 * checks saved preferences, loaded scene names, found objects, drawn GUI entries and captured
 * console text. The constructor clears owned store products, redirects console output and starts
 * the game, in that order. Small helpers look up objects and components, test drawn entries by
 * prefix, and mark a product as owned. Tests share static state such as GoogleIAB.owned,
 * PlayerPrefs, ScoreManager.score and the console, so parallel runs are turned off. Some tests
 * change owned products or static flags and then call Game.Start again so the fresh boot sees
 * them.
 */
using System;
using System.IO;
using System.Linq;
using Prime31;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test launches the game through the example and plays the player's actions.
public class JobTests
{
	/// <summary>
	/// Click commands named for the gun shop buttons: Next and Prev step between guns, Equip buys
	/// or equips, and Home leaves, as the tests below assert.
	/// </summary>
	const string Next = "click 1135 361", Prev = "click 123 361", Equip = "click 1124 76", Home = "click 75 662";
	/// <summary>
	/// xUnit builds a new instance per test, so each test searches only its own captured output for
	/// ad messages.
	/// </summary>
	readonly StringWriter log = new StringWriter();

	/// <summary>
	/// The store is cleared and the console redirected before Game.Start, so boot sees no purchases
	/// and its ad messages land in log.
	/// </summary>
	public JobTests()
	{
		GoogleIAB.owned.Clear();
		Console.SetOut(log);
		Game.Start();
	}

	/// <summary>
	/// Runs the commands in the given order; timing tests rely on waits adding up, e.g. "wait 0.3"
	/// then "wait 1.2" is 1.5 seconds.
	/// </summary>
	static void Play(params string[] actions) { foreach (var a in actions) Game.Do(a); }
	static GameObject Find(string name) { return GameObject.Find(name); }
	static T Part<T>(string name) where T : Component { return Find(name).GetComponent<T>(); }
	/// <summary>
	/// Prefix match, so "Label \"$0\"" includes the closing quote and matches only a label whose
	/// text is exactly $0.
	/// </summary>
	static bool Drawn(string start) { return GUI.drawn.Any(d => d.StartsWith(start)); }
	static string Texture(string name) { return Part<GUITexture>(name).texture.name; }
	/// <summary>
	/// The sku is appended to the product prefix, e.g. "noads" becomes
	/// "com.robot.zombie.shoot.noads".
	/// </summary>
	static void Owned(string sku) { GoogleIAB.owned.Add(new GooglePurchase { productId = "com.robot.zombie.shoot." + sku }); }
	/// <summary>
	/// The 3-second wait lets the shop's entrance finish; the equip button only reaches its resting
	/// x of 0.8 about 2.7 seconds after loading.
	/// </summary>
	static void GunShop() { Play("wait 0.3", "load GunSelection", "wait 3"); }
	/// <summary>
	/// The 0.3-second wait first lets boot pass the First scene (0.15 s) and reach Menu (0.25 s).
	/// </summary>
	static void Level() { Play("wait 0.3", "load LEVEL1"); }

	[Fact]
	public void Boot_KeepsConfigsSavesFirstLaunchRequestsAnAdAndOpensTheMenu()
	{
		Assert.Same(Part<GameConfigs>("GameConfigs"), GameConfigs.mee);
		Assert.Equal(1, PlayerPrefs.GetInt("isFirstTimeLaunch"));
		// At 0.15 s boot is on the First scene and has already requested an interstitial; 0.1 s
		// later it is on Menu.
		Play("wait 0.15");
		Assert.Contains("AdMob: interstitial requested", log.ToString());
		Assert.Equal("First", Application.loadedLevelName);
		Play("wait 0.1");
		Assert.Equal("Menu", Application.loadedLevelName);
		Assert.NotNull(Find("GameConfigs"));
	}

	[Fact]
	public void NoAdsOwned_IsSavedAndNoAdIsRequestedOrShown()
	{
		Owned("noads");
		// The product is marked owned after the constructor's boot, so a second boot is needed for
		// the inventory to see it.
		Game.Start();
		// The second ShowAd is the one that would otherwise show an interstitial, since the first
		// is skipped on a first launch.
		Play("wait 0.3", "send GameConfigs ShowAd", "send GameConfigs ShowAd");
		Assert.Equal(1, PlayerPrefs.GetInt("NoAdsBuy"));
		Assert.DoesNotContain("AdMob", log.ToString());
		Assert.DoesNotContain("Unity Ads", log.ToString());
	}

	[Fact]
	public void ShowAd_SkipsTheFirstLaunchThenShowsTheInterstitialThenUnityAds()
	{
		Play("wait 0.3", "send GameConfigs ShowAd");
		// The first ShowAd only raises isFirstTimeLaunch from 1 to 2.
		Assert.Equal(2, PlayerPrefs.GetInt("isFirstTimeLaunch"));
		Assert.DoesNotContain("shown", log.ToString());
		Play("send GameConfigs ShowAd");
		Assert.Contains("AdMob: interstitial shown", log.ToString());
		Assert.DoesNotContain("Unity Ads", log.ToString());
		Play("send GameConfigs ShowAd");
		Assert.Contains("Unity Ads: ad shown", log.ToString());
		// After Unity Ads runs, the interstitial is not ready again until 120 seconds have passed.
		Assert.False(AdMobAndroid.isInterstitalReady());
		Play("wait 120");
		Assert.True(AdMobAndroid.isInterstitalReady());
	}

	[Fact]
	public void MoreGames_OpensTheDevelopersStorePage()
	{
		Play("send GameConfigs ShowMoreGames");
		Assert.StartsWith("https://play.google.com/store/apps/developer?id=", Application.openedURL);
	}

	[Fact]
	public void Purchases_SaveWhatTheStoreHoldsAndWhatIsBought()
	{
		Assert.Equal("", PlayerPrefs.GetString(gameEnum.Gun2unlocked));
		Owned("unlockguns");
		Game.Start();
		Assert.Equal("true", PlayerPrefs.GetString(gameEnum.Gun2unlocked));
		Assert.Equal("true", PlayerPrefs.GetString(gameEnum.Gun6unlocked));
		Assert.Equal(0, PlayerPrefs.GetInt(gameEnum.LevelsUnlocked));
		// A purchase event saves its unlock at once, with no restart: LevelsUnlocked goes from 0
		// to 11 while NoAdsBuy stays 0.
		GoogleIABManager.purchaseSucceededEvent(new GooglePurchase { productId = "com.robot.zombie.shoot.unlockall" });
		Assert.Equal(11, PlayerPrefs.GetInt(gameEnum.LevelsUnlocked));
		Assert.Equal(0, PlayerPrefs.GetInt("NoAdsBuy"));
	}

	[Fact]
	public void FailedPurchase_QueriesTheInventoryAgain()
	{
		Owned("noads");
		// A failed purchase triggers an inventory query, which finds the owned no-ads product and
		// saves NoAdsBuy.
		GoogleIABManager.purchaseFailedEvent("failed", 1);
		Assert.Equal(1, PlayerPrefs.GetInt("NoAdsBuy"));
	}

	[Fact]
	public void GunShop_BrowsesSixGunsWithPricesAndUnlockFlags()
	{
		// Gun 3 is flagged before the shop opens, so it alone among guns 2 to 6 shows EQUIP.
		PlayerPrefs.SetString(gameEnum.Gun3unlocked, "true");
		GunShop();
		Assert.True(Drawn("Label \"$0\""));
		Assert.False(Drawn("Button prev"));
		Assert.Equal("EQUIP", Texture("equip"));
		// Prices for guns 2 to 6, indexed by i - 2: gun 4 costs prices[2], which is 7000.
		var prices = new[] { 3000, 5000, 7000, 9000, 11000 };
		for (int i = 2; i <= 6; i++)
		{
			Play(Next, "wait 1");
			Assert.Equal("vehicle" + i, gunselection.selectedgun);
			Assert.Equal($"gun{i}{i}", Texture("gunname"));
			Assert.Equal($"gun{i}{i}details", Texture("gundetails"));
			Assert.True(Drawn($"Label \"${prices[i - 2]}\""));
			Assert.Equal(i == 3 ? "EQUIP" : "BUY", Texture("equip"));
			// The gun strip moves 12 units left per step: gun 4 sits at -36, checked to three
			// decimal places.
			Assert.Equal(-12 * (i - 1), Find("GUNS").transform.position.x, 3);
		}
		Assert.False(Drawn("Button next"));
		for (int i = 5; i >= 1; i--)
		{
			Play(Prev, "wait 1");
			Assert.Equal("vehicle" + i, gunselection.selectedgun);
			Assert.Equal($"gun{i}{i}", Texture("gunname"));
			Assert.Equal(-12 * (i - 1), Find("GUNS").transform.position.x, 3);
		}
		Assert.False(Drawn("Button prev"));
		Assert.True(Drawn("Label \"$0\""));
		Assert.Equal("EQUIP", Texture("equip"));
	}

	[Fact]
	public void GunShop_BuysAGunWithJustEnoughMoney()
	{
		GunShop();
		// Exactly the 3000 price leaves a balance of 0; the button texture changes to EQUIP only
		// after a further wait.
		Play("money 3000", Next, Equip);
		Assert.Equal(0, PlayerPrefs.GetInt(gameEnum.Amount));
		Assert.Equal("true", PlayerPrefs.GetString(gameEnum.Gun2unlocked));
		Assert.Null(Find("Moneytext"));
		Assert.Equal("BUY", Texture("equip"));
		Play("wait 1");
		Assert.Equal("EQUIP", Texture("equip"));
	}

	[Fact]
	public void GunShop_WithTooLittleMoney_ShowsTheTextAndChangesNothing()
	{
		GunShop();
		// One short of the price, so the money text appears and neither balance nor unlock flag
		// changes.
		Play("money 2999", Next, Equip, "wait 1.2");
		Assert.NotNull(Find("Moneytext"));
		Assert.Equal(2999, PlayerPrefs.GetInt(gameEnum.Amount));
		Assert.Equal("", PlayerPrefs.GetString(gameEnum.Gun2unlocked));
		Assert.Equal("BUY", Texture("equip"));
		Assert.Equal("GunSelection", Application.loadedLevelName);
	}

	[Fact]
	public void GunShop_LeavesForTheLevelOrTheMenu()
	{
		GunShop();
		// Equipping gun 1, owned from the start, still shows GunSelection at 1 s and LEVEL1 by 1.2
		// s, going through Loading.
		Play(Equip, "wait 1");
		Assert.Equal("GunSelection", Application.loadedLevelName);
		Play("wait 0.2");
		Assert.Equal("LEVEL1", Loading.levelName);
		Assert.Equal("LEVEL1", Application.loadedLevelName);

		// These static flags are set before the restart and survive it; arriving from level
		// complete leads to LEVEL3 and clears the flag.
		gunselection.cameFromLevelCompeter = true;
		Levelcomplete.nextlevel = 3;
		Game.Start();
		GunShop();
		Play(Equip, "wait 1.2");
		Assert.Equal("LEVEL3", Application.loadedLevelName);
		Assert.False(gunselection.cameFromLevelCompeter);

		Game.Start();
		GunShop();
		Play(Home, "wait 1.2");
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void Entrances_ScaleTheTitleUpAndMoveTheButtonsIn()
	{
		Play("wait 0.3", "load LevelSelection", "wait 0.3");
		// At 0.3 s after loading, the title is at scale 0 and home at x -1500; two seconds later
		// they are at 1 and 0.02.
		Assert.Equal(0, Find("title").transform.localScale.x);
		Assert.Equal(-1500, Find("home").transform.position.x);
		Play("wait 2");
		Assert.Equal(1, Find("title").transform.localScale.x);
		Assert.Equal(0.02f, Find("home").transform.position.x, 3);

		Play("load GunSelection", "wait 1.5");
		Assert.Equal(2000, Find("equip").transform.position.x);
		Play("wait 1.2");
		Assert.Equal(0.8f, Find("equip").transform.position.x, 3);
	}

	[Fact]
	public void LevelIntro_ShowsRoboThenVehicleThenPlaysTheFirstLevel()
	{
		Play("wait 0.3", "load LevelIntro");
		Assert.NotNull(Find("popup"));
		Assert.NotNull(Find("text1"));
		Assert.Null(Find("playbtn"));
		// Switching shows Robo and hides the switch button; 1.2 s later Vehicle replaces Robo and
		// the popup closes, and 1.6 s after that the play button appears.
		Play("send LevelStartAnims SwitchRoboBtnAction");
		Assert.NotNull(Find("Robo"));
		Assert.Null(Find("switchbtn"));
		Play("wait 1.2");
		Assert.Null(Find("Robo"));
		Assert.NotNull(Find("Vehicle"));
		Assert.Null(Find("popup"));
		Play("wait 1.6");
		Assert.NotNull(Find("text2"));
		Assert.NotNull(Find("playbtn"));
		Play("send LevelStartAnims PlayBtnAction");
		Assert.Equal("LEVEL1", Loading.levelName);
		Assert.Equal("Loading", Application.loadedLevelName);
	}

	[Fact]
	public void Loading_LoadsTheNamedScene()
	{
		// Loading reads this static name, so it is set before its scene loads; 0.1 s later LEVEL2
		// is loaded.
		Loading.levelName = "LEVEL2";
		Play("wait 0.3", "load Loading", "wait 0.1");
		Assert.Equal("LEVEL2", Application.loadedLevelName);
	}

	[Fact]
	public void Score_GrowsByTheBallsScore()
	{
		// The static score can carry over from earlier tests, so only the increase is checked: two
		// destroys add 20, 10 each.
		int before = ScoreManager.score;
		Level();
		Play("send ball ScoreOnDestroy", "send ball ScoreOnDestroy");
		Assert.Equal(before + 20, ScoreManager.score);
		Assert.Equal(20, PlayerPrefs.GetInt("Score"));
	}

	[Fact]
	public void TimedSwitches_ActAfterTheirDelays()
	{
		Level();
		// From level load, the swap has not happened at 1.9 s and has happened by 2.6 s.
		Play("wait 1.9");
		Assert.Null(Find("bonus"));
		Assert.NotNull(Find("smoke"));
		Play("wait 0.7");
		Assert.NotNull(Find("bonus"));
		Assert.Null(Find("smoke"));
	}

	[Fact]
	public void DelayedDeactivation_SwitchedOffFirst_StaysOnWhenSwitchedBack()
	{
		Level();
		var smoke = Find("smoke");
		// Smoke is turned off before its timed deactivation and on again, and stays active past
		// the 2.6 s point.
		smoke.SetActive(false);
		Play("wait 1");
		smoke.SetActive(true);
		Play("wait 2");
		Assert.True(smoke.activeSelf);
	}

	[Fact]
	public void Eject_PushesOnceAndDrawsTheForceDirection()
	{
		Level();
		Play("wait 0.1");
		var body = Part<Rigidbody>("shell");
		Assert.True(body.useGravity);
		// The gizmo line runs from the origin along the force direction: (0, 5, 2) divided by its
		// length of about 5.39 gives (0, 0.93, 0.37).
		Assert.Equal("(0, 5, 2)", body.force.ToString());
		Assert.Equal("(1, 0, 0)", body.torque.ToString());
		Assert.Contains("Gizmo line RGBA(1, 0, 0, 1) (0, 0, 0) (0, 0.93, 0.37)", GUI.drawn);
	}

	[Fact]
	public void GlowPlane_FacesTheMainCameraAndSetsItsChildsColour()
	{
		Level();
		var camera = Find("Main Camera").transform;
		// With the camera turned 90 degrees, the glow's forward must be opposite the camera's, so
		// the sum of the two is near zero.
		camera.rotation = Quaternion.Euler(new Vector3(0, 90, 0));
		Play("wait 0.1");
		Assert.InRange((Find("glow").transform.forward + camera.forward).magnitude, 0, 1e-4f);
		Assert.Equal("RGBA(0, 0, 0, 0)", Part<Renderer>("glowplane").material.color.ToString());
	}

	[Fact]
	public void Bird_PlaysOneOfItsClipsNowAndThen()
	{
		Level();
		Play("wait 200");
		var source = Part<AudioSource>("bird");
		// Over 200 seconds the bird plays between 2 and 60 times, each play choosing one of two
		// clips.
		Assert.InRange(source.plays, 2, 60);
		Assert.Contains(source.clipPlayed, new[] { "chirp", "tweet" });
	}

	[Fact]
	public void Collision_SparksWhereHandleMeIsHit()
	{
		Level();
		Play("hit wall 2");
		var emitter = Part<ParticleEmitter>("spark(Clone)");
		Assert.Equal(40, emitter.minEmission, 3);
		Assert.Equal(40, emitter.maxEmission, 3);
		Assert.Equal(0.02f, emitter.emitterVelocityScale, 3);
		Assert.True(emitter.emit);
		// The spark is cloned and set up; the original stays non-emitting.
		Assert.False(Part<ParticleEmitter>("spark").emit);
	}

	[Fact]
	public void Collision_WithoutHandleMe_Sparks_Nothing()
	{
		Level();
		// Pointing handleMe at the crate's collider makes hits on the wall create no spark clone.
		Part<JCollide>("wall").handleMe = Part<Collider>("crate");
		Play("hit wall 2");
		Assert.Null(Find("spark(Clone)"));
	}

	[Fact]
	public void CollateralDamage_OnlyAHardHitFreesAndPushesTheBody()
	{
		Level();
		// A hit of 5 leaves the crate kinematic with its damage component; a hit of 10 frees it,
		// pushes it by (-200, 10, 0) and removes the component.
		Play("hit crate 5");
		Assert.True(Part<Rigidbody>("crate").isKinematic);
		Assert.NotNull(Part<JCollateralDamage>("crate"));
		Play("hit crate 10");
		var body = Part<Rigidbody>("crate");
		Assert.Equal(0.5f, body.transform.position.y);
		Assert.False(body.isKinematic);
		Assert.Equal("(-200, 10, 0)", body.force.ToString());
		Assert.Null(Part<JCollateralDamage>("crate"));
	}

	[Fact]
	public void Ports_CountOnlyTheRacingBodyInOrder()
	{
		Level();
		// A trigger from the crate, not the racing body, is ignored, and entering port1 before
		// port0 does not count.
		Find("port0").SendMessage("OnTriggerEnter", Part<Collider>("crate"));
		Play("enter port1");
		Assert.False(Part<JPort>("port0").passed);
		Assert.False(Part<JPort>("port1").passed);
		Play("enter port0", "enter port1", "enter port0");
		Assert.True(Part<JPort>("port0").passed);
		Assert.True(Part<JPort>("port1").passed);
	}

	[Fact]
	public void FullScreenSwitch_TogglesBetweenFullScreenAndTheWindow()
	{
		Level();
		Play("click 30 700");
		// The lower left click switches to a 640 by 480 window; the higher one goes back to 1280
		// by 720 full screen.
		Assert.Equal((640, 480, false), (Screen.width, Screen.height, Screen.fullScreen));
		Play("click 30 460");
		Assert.Equal((1280, 720, true), (Screen.width, Screen.height, Screen.fullScreen));
	}

	[Fact]
	public void GunAnimation_PlaysReloadEveryFrame()
	{
		Level();
		var animation = Part<Animation>("gun");
		int before = animation.plays;
		Play("wait 1");
		// Fifty plays in a one-second wait means reload1 is played once per frame at 50 frames per
		// simulated second.
		Assert.Equal(50, animation.plays - before);
		Assert.Equal("reload1", animation.clipPlayed);
	}
}
