/*
 * Drives the menu scene built by MenuScene.Build as a player would. MenuScene.Command sends "touch
 * name dx" or "type text", and Run or MenuScene.Frame advance time. The constructor builds the
 * scene and runs one frame before each test, after SceneTest has emptied the scene and the saved
 * data. Tests check which panel MenuManager shows and holds active, its sounds, the input lock,
 * floating Points texts, opened share addresses, GUI label placement, PlayerPrefs, volumes and
 * level loading. Some tests clear, change a setting and rebuild to check start-up order.
 */
using System.Globalization;
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

// Through the example's scene, touched as its commands do.
public class MenuTests : SceneTest
{
	/// <summary>
	/// The base constructor runs first, so every test starts on a freshly built scene that has
	/// already had one frame.
	/// </summary>
	public MenuTests()
	{
		MenuScene.Build();
		MenuScene.Frame();
	}

	static MenuElement Panel(string name) => Find<MenuElement>(name);
	static bool Shown(string name) => Panel(name).menuShowHide.Shown;
	/// <summary>
	/// The offset is formatted with the invariant culture, so a value such as -1.8 reaches the
	/// command with a dot whatever the machine's culture.
	/// </summary>
	static void Touch(string name, float dx = 0) => MenuScene.Command("touch " + name + " " + dx.ToString(CultureInfo.InvariantCulture));
	static string Floating() => Object.FindObjectsOfType(typeof(Points)).Cast<Points>().Last().GetComponent<TextMesh>().text;

	[Fact]
	public void SwitchElementHidesOneShowsTheNextAndLocksTheBoardWhileShown()
	{
		// Right after the call, the old panel is hidden but still active and the click sound
		// plays. About a second later Options is shown and active, and while it is shown the mute
		// button is locked.
		MenuManager.SwitchElement(Panel("Options"));
		Assert.False(Shown("Main"));
		Assert.Same(Panel("Main"), MenuManager.ActiveElement);
		Assert.True(MenuManager.Click.isPlaying);
		Run(1);
		Assert.True(Shown("Options"));
		Assert.Same(Panel("Options"), MenuManager.ActiveElement);
		Assert.True(Find<MuteSound>("MuteSound").Locked);
		// Switching back with EST_BACK unlocks the mute button at once and plays the back sound
		// instead of the click.
		MenuManager.SwitchElement(Panel("Main"), ESoundType.EST_BACK);
		Assert.False(Find<MuteSound>("MuteSound").Locked);
		Assert.True(MenuManager.Back.isPlaying);
	}

	[Fact]
	public void StartElementOpensThatPanelWithBackToTheRoot()
	{
		Engine.Clear();
		// With startElement set, the manager opens that panel at start and links its previous to
		// Main, so going back reaches the root.
		MenuManager.startElement = "Options";
		MenuScene.Build();
		MenuScene.Frame();
		Assert.True(Shown("Options"));
		Assert.False(Shown("Main"));
		Assert.Same(Panel("Main"), MenuManager.ActiveElement.previous);
		// A panel that starts after the manager is shown all the same.
		Engine.Clear();
		MenuManager.startElement = "Late";
		MenuScene.Build();
		// This panel is added after the build but before the first frame.
		MenuScene.Panel("Late");
		MenuScene.Frame();
		Assert.True(Shown("Late"));
	}

	[Fact]
	public void TouchCallsTheButtonUnlessLockedOrWithinTheLockTime()
	{
		Touch("DifficultySwitch");
		Assert.Equal(1, UserData.difficultyLevel);
		// Worked timing: after a 0.75 s lock, an immediate touch is ignored, and after 0.8 s of
		// frames the touch toggles difficulty 1 back to 0. A Locked button ignores touches
		// regardless of time.
		TalvemexInputManager.LockAllItemForTime(0.75f);
		Touch("DifficultySwitch");
		Assert.Equal(1, UserData.difficultyLevel);
		Run(0.8f);
		Touch("DifficultySwitch");
		Assert.Equal(0, UserData.difficultyLevel);
		Find<DifficultySwitch>("DifficultySwitch").Locked = true;
		Touch("DifficultySwitch");
		Assert.Equal(0, UserData.difficultyLevel);
	}

	/// <summary>
	/// Counts the two callbacks separately so the test can tell a tap from a hold.
	/// </summary>
	class Probe : MenuButton
	{
		public int touches, holds;
		public override void OnTouch() { touches++; }
		public override void OnHold() { holds++; }
	}

	[Fact]
	public void HeldTouchCallsOnHold()
	{
		GameObject button = new GameObject("Probe");
		button.transform.position = new Vector3(6, 0, 0);
		button.AddComponent<BoxCollider>();
		Probe probe = button.AddComponent<Probe>();
		// A Stationary touch on the button's screen point counts as a hold: one frame gives one
		// OnHold and no OnTouch.
		Input.touches = new[] { new Touch { phase = TouchPhase.Stationary, position = Camera.main.WorldToScreenPoint(button.transform.position) } };
		MenuScene.Frame();
		// Input is static, so the touch is cleared at once or later frames would see it again.
		Input.touches = new Touch[0];
		Assert.Equal((0, 1), (probe.touches, probe.holds));
	}

	[Fact]
	public void PrevNextGoesBackAtOnceAndToTheNextPanelASecondLater()
	{
		MenuManager.SwitchElement(Panel("Levels"));
		Run(1);
		// Timeline from the touch: Levels is hidden and the back sound plays at once, Main is
		// active within 0.9 s, and Options is active by 2.1 s.
		Touch("PrevNext");
		Assert.False(Shown("Levels"));
		Assert.True(MenuManager.Back.isPlaying);
		Run(0.9f);
		Assert.Same(Panel("Main"), MenuManager.ActiveElement);
		Run(1.2f);
		Assert.Same(Panel("Options"), MenuManager.ActiveElement);
	}

	[Fact]
	public void SecondSetTextLeavesOneTextThatGoesAfterItsLife()
	{
		// The second text does not remove the first straight away: two Points objects exist, the
		// newest reads "second", and after 2 s only one remains.
		MenuManager.SetText("first");
		MenuManager.SetText("second");
		Assert.Equal(2, Object.FindObjectsOfType(typeof(Points)).Length);
		Assert.Equal("second", Floating());
		Run(2);
		Assert.Single(Object.FindObjectsOfType(typeof(Points)));
	}

	[Fact]
	public void ShareButtonsOpenTheirAddressWithTheTextEscaped()
	{
		Touch("TweeterShare");
		// The expected addresses show the message escaped: the comma becomes %2C, the backquote
		// %60 and spaces +, and the page address is fully escaped.
		Assert.StartsWith("https://twitter.com/intent/tweet?text=Hey%2C+I%60ve+just+finished+playing+", Application.openedURL);
		Assert.EndsWith("+quest!&url=https%3A%2F%2Ffanpage.example%2F", Application.openedURL);
		Touch("twitterShare");
		Assert.StartsWith("https://twitter.com/intent/tweet?text=Hey+I%60ve+just+play+", Application.openedURL);
		Assert.DoesNotContain(" ", Application.openedURL);
		Touch("fbShare");
		Assert.Equal("https://www.facebook.com/dialog/feed?app_id=YOUR_FACEBOOK_APP_ID&link=http%3A%2F%2Ffanpage.example%2F&name=testing&redirect_uri=http%3A%2F%2Fwww.facebook.com", Application.openedURL);
	}

	[Fact]
	public void LabelIsDrawnAtItsObjectsScreenPointWithTheFontForTheWidth()
	{
		// The character at (0, -1) is at (512, 307.2) on a 1024 x 768 screen; the box is 409.6 x 153.6.
		(Rect rect, string text) label = GUI.drawn.Single(d => d.text == "text");
		// Arithmetic: the asserted corner is the point with y flipped (768 − 307.2 = 460.8) less a
		// quarter of the box, giving 512 − 102.4 = 409.6 and 460.8 − 38.4 = 422.4.
		Assert.Equal((409.6f, 422.4f), (label.rect.x, label.rect.y));
		StaticTextMenuGUI gui = Find<StaticTextMenuGUI>("Camera");
		Assert.Same(gui.largeFont, gui.style.font);
		Engine.Clear();
		// At width 480 the small font is picked; SceneTest puts the width back to 1024 for the
		// other tests.
		Screen.width = 480;
		MenuScene.Build();
		MenuScene.Frame();
		gui = Find<StaticTextMenuGUI>("Camera");
		Assert.Same(gui.smallFont, gui.style.font);
	}

	[Fact]
	public void TypedNameIsCutAt18AndSavedOnlyWhenNotEmpty()
	{
		// With no name typed, saving does nothing and Main stays shown. The typed 21-character
		// name is cut to 18, saved, and the Levels panel follows a second later.
		Touch("SaveNewPlayer");
		Run(1);
		Assert.True(Shown("Main"));
		MenuScene.Command("type Annabelle Smithsonian");
		MenuScene.Frame();
		Assert.Equal("Annabelle Smithson", Find<TextMesh>("PlayerName").text);
		Touch("SaveNewPlayer");
		Assert.Equal("Annabelle Smithson", PlayerPrefs.GetString("playerName"));
		Run(1);
		Assert.Same(Panel("Levels"), MenuManager.ActiveElement);
	}

	[Fact]
	public void DifficultySwitchSavesAndTheBoardShowsThatBestScore()
	{
		// globalPoints_0 is Basic's best and globalPoints_1 Expert's; each switch toggles the
		// level, saves it, and the board then shows that level's best.
		UserData.globalPoints_0 = 5;
		UserData.globalPoints_1 = 7;
		UserData.Save();
		Touch("DifficultySwitch");
		Assert.Equal(1, PlayerPrefs.GetInt("difficultyLevel"));
		Assert.Equal(("Game Mode: Expert", "7"), (Find<TextMesh>("GameMode").text, Find<TextMesh>("Points").text));
		Touch("DifficultySwitch");
		Assert.Equal(("Game Mode: Basic", "5"), (Find<TextMesh>("GameMode").text, Find<TextMesh>("Points").text));
		// A switch that starts before any other script has loaded the saved data keeps it.
		Engine.Clear();
		// Only the prefs hold 1 here, while UserData still has the values loaded from empty prefs.
		// The lone switch must show the saved Expert without writing back the stale 0.
		PlayerPrefs.SetInt("difficultyLevel", 1);
		DifficultySwitch first = new GameObject("First").AddComponent<DifficultySwitch>();
		first.infoText = first.gameObject.AddComponent<TextMesh>();
		MenuScene.Frame();
		Assert.Equal(("Game Mode: Expert", 1), (first.infoText.text, PlayerPrefs.GetInt("difficultyLevel")));
	}

	[Fact]
	public void MuteSetsListenerAndEffectsToZeroAndBackWithTheMaterial()
	{
		MuteSound mute = Find<MuteSound>("MuteSound");
		// Muting sets the listener and the effects volume to 0 and swaps to the off material;
		// touching again restores 1 and the on material.
		Touch("MuteSound");
		Assert.Equal((0f, 0f), (AudioListener.volume, UserData.SFXVolume));
		Assert.Same(mute.OffMaterial, mute.renderer.material);
		Touch("MuteSound");
		Assert.Equal((1f, 1f), (AudioListener.volume, UserData.SFXVolume));
		Assert.Same(mute.OnMaterial, mute.renderer.material);
		// A saved effects volume from the bar is kept on load, even when this button starts first.
		Engine.Clear();
		// Set straight in prefs before the build: the mute button created first must not replace
		// the 0.5 effects volume, and loading keeps the name.
		PlayerPrefs.SetFloat("SFXVolume", 0.5f);
		PlayerPrefs.SetString("playerName", "Ann");
		new GameObject("First").AddComponent<Renderer>().gameObject.AddComponent<MuteSound>();
		MenuScene.Build();
		MenuScene.Frame();
		Assert.Equal((1f, 0.5f, 0.5f, "Ann"), (AudioListener.volume, UserData.SFXVolume, PlayerPrefs.GetFloat("SFXVolume"), PlayerPrefs.GetString("playerName")));
	}

	[Fact]
	public void BarTouchSetsVolumeAndMeterFromWhereItLands()
	{
		// A touch at the bar's centre gives half volume and a meter two units wide; an offset of
		// −1.8 on the effects bar gives 0 for the saved volume and the click sound.
		Touch("MusicBar");
		Assert.Equal(0.5f, MenuManager.BackGround.volume, 3);
		Assert.Equal(0.5f, PlayerPrefs.GetFloat("BGSVolume"), 3);
		Vector3[] meter = Find<MeshFilter>("MusicBarMeter").mesh.vertices;
		Assert.Equal(2, meter[1].x - meter[0].x, 3);
		Touch("EffectsBar", -1.8f);
		Assert.Equal((0f, 0f), (UserData.SFXVolume, MenuManager.Click.volume));
	}

	[Fact]
	public void DeviceSelectorSavesTheModeAndMovesTheMarker()
	{
		Touch("DeviceEDM_TABLET");
		Assert.Equal((int)EDeviceMode.EDM_TABLET, PlayerPrefs.GetInt("deviceMode"));
		Assert.Equal(GameObject.Find("DeviceEDM_TABLET").transform.position, GameObject.Find("DeviceMarker").transform.position);
	}

	[Fact]
	public void PlaySaysWhatIsLockedElseTheCharacterRisesAndTheLevelLoads()
	{
		// The locked level names the missing item, and changing LevelIndex to 3 changes that item.
		// An unowned character 1 is reported. With character 0, the character rises above y 5
		// within 0.5 s and level 1 loads between 0.5 and 1.1 s.
		Touch("Play2");
		Assert.Equal("Buy AquaGear", Floating());
		Find<Play>("Play2").LevelIndex = 3;
		Touch("Play2");
		Assert.Equal("Buy JetPack", Floating());
		UserData.selectedCharacter = 1;
		Touch("Play1");
		Assert.Equal("Character locked", Floating());
		UserData.selectedCharacter = 0;
		Touch("Play1");
		Run(0.5f);
		Assert.True(GameObject.Find("Character").transform.position.y > 5);
		Assert.Null(Application.loadedLevel);
		Run(0.6f);
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void RunLevelLoadsAnUnlockedLevelASecondAfterTheLoadingPanelIsVisible()
	{
		// While Level2 is locked, its touch leaves Main shown. Once it is unlocked, only Lock2
		// goes, Loading shows within 1.2 s, and the level named Level2 loads by 1.7 s.
		Touch("Level2");
		Run(1);
		Assert.True(Shown("Main"));
		UserData.Level2unLocked = 1;
		UserData.Save();
		MenuManager.SwitchElement(Panel("Levels"));
		Run(1);
		Assert.Null(GameObject.Find("Lock2"));
		Assert.NotNull(GameObject.Find("Lock3"));
		Touch("Level2");
		Run(1.2f);
		Assert.True(Shown("Loading"));
		Assert.Null(Application.loadedLevel);
		Run(0.5f);
		Assert.Equal("Level2", Application.loadedLevel);
	}

	[Fact]
	public void InfoBoardFollowsSavedDataAndShowsTheRobotInfo()
	{
		UserData.coins = 42;
		UserData.Save();
		// Both coin labels follow Save itself, with no frame run in between.
		Assert.Equal(("42", "42"), (Find<TextMesh>("Coins").text, Find<TextMesh>("ShopCoins").text));
		InfoBoard board = InfoBoard.Instance;
		board.SetRobotInfo(false, 300);
		Assert.Equal(("Buy", "Price: 300", true), (board.RoboInfoText.text, board.RoboInfoCost.text, board.Background.enabled));
		// The third argument marks the robot locked: cost is blanked and the background hidden.
		board.SetRobotInfo(false, 300, true);
		Assert.Equal(("Locked", "", false), (board.RoboInfoText.text, board.RoboInfoCost.text, board.Background.enabled));
		board.SetRobotInfo(true, 300);
		Assert.Equal("Owned", board.RoboInfoText.text);
	}

	[Fact]
	public void ModelSelectorTouchDoesNothing()
	{
		// Touching the model selector neither switches panel nor plays the click sound.
		Touch("ModelSelector");
		Run(1);
		Assert.True(Shown("Main"));
		Assert.False(MenuManager.Click.isPlaying);
	}
}
