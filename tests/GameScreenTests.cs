// Tests of the game's screens around the round (title, options, quit dialog, scene changes, result,
// share, collection, ads, saved data, managers kept across loads): each screen as a player uses it,
// played through the example's scenes.
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Every test starts from a freshly booted engine at game_title with an empty data folder, because
/// the GameTest constructor runs for each test. Most tests drive the game by calling the same
/// methods the buttons call, and then run frames.
/// </summary>
public class GameScreenTests : GameTest
{
	/// <summary>
	/// The controller is looked up by path on every access instead of being cached, so after
	/// Restart reboots the scene this returns the new controller.
	/// </summary>
	static GameTitleControllerScript Title { get { return Get<GameTitleControllerScript>("GameTitleController"); } }
	/// <summary>
	/// The canvases are read through their Animator's "On" integer. In these tests 1 means the
	/// canvas is shown and 0 means it is hidden.
	/// </summary>
	static int On(GameObject go) { return go.GetComponent<Animator>().GetInteger("On"); }
	/// <summary>
	/// This reads what has actually been written to disk, with one "key\tvalue" pair per entry, so
	/// a save can be told apart from a value that is only held in memory.
	/// </summary>
	static string SavedPrefs() { return File.ReadAllText(Path.Combine(EngineHost.persistentDataPath, "PlayerPrefs.txt")); }
	/// <summary>
	/// Returns only the output printed after a mark taken from Printed().Length, with "\r\n" turned
	/// into "\n" so the expected strings hold on any platform.
	/// </summary>
	string Since(int mark) { return Printed().Substring(mark).Replace("\r\n", "\n"); }

	/// <summary>The result screen for a score, as the round's end reaches it.</summary>
	static void Result(int score)
	{
		// The score is set before the scene change is requested, so it is already in place when
		// game_result loads.
		GameDataManager.Instance.SetGameScore(score);
		SceneChangeManager.Instance.changeScene("game_result", -1);
		WaitScene("game_result");
	}

	static void StartRound()
	{
		// Click also runs one frame, which lets the scene change start before WaitScene polls it.
		Click("Canvas/title_btn_start1", "OnClickButtonStart");
		WaitScene("game_main");
	}

	[Fact]
	public void TitleIntroBackgroundEggBannerAndSounds()
	{
		// With frames paced to the wall clock, the intro's real duration can be measured. The
		// finally block turns pacing off again whatever the block does.
		EngineHost.paceToClock = true;
		try {
			var clock = Stopwatch.StartNew();
			var t = Title;
			var intro = t.goAppStartCanvas.GetComponent<Animator>();
			Assert.True(t.goAppStartCanvas.activeSelf);
			// The banner must not be shown in the first two frames and must be shown by the third.
			Frames(2);
			Assert.DoesNotContain("[ad] show SmartBanner", Printed());
			Frames(1);
			Assert.Contains("[ad] show SmartBanner at Top", Printed());

			var bg = Get<SpriteRenderer>("GameTitleController/title_bg_new").sprite;
			Assert.NotEqual("title_bg", bg.name);		// the scene's placeholder was replaced
			Assert.Equal((540f, 1138f), (bg.rect.width, bg.rect.height));
			var loading = Get<Image>("Canvas/GameLoadingImage");
			Assert.Equal((300f, 80f), (loading.sprite.rect.width, loading.sprite.rect.height));
			Assert.Equal((300f, 80f), (loading.size.x, loading.size.y));
			Assert.True(t.goTamagoNormal.activeSelf);
			Assert.False(t.goTamagoGold.activeSelf);

			// ClickTamago is expected to set the "Click" trigger on the egg frame's Animator, and
			// Describe lists that trigger as set.
			Click("GameTitleController", "ClickTamago");
			Assert.Contains("Click(set)", t.goTamagoWaku.GetComponent<Animator>().Describe());
			Click("GameTitleController", "PlayButtonSE");
			Assert.Contains("[sound] se01 volume 1.00", Printed());

			// This runs up to 400 frames until the intro Animator's "On" leaves 0. On every frame
			// before that, bgm01 must not have started yet.
			for (int i = 0; i < 400 && intro.GetInteger("On") == 0; i++) {
				Assert.DoesNotContain("bgm01", Printed());
				EngineHost.Frame();
			}
			// Because frames were paced, the intro must have taken at least 3 real seconds.
			Assert.True(clock.Elapsed.TotalSeconds >= 3, "intro ended after " + clock.Elapsed.TotalSeconds + " s");
			Assert.Equal(1, intro.GetInteger("On"));
			Assert.Contains("[sound] bgm01 volume 1.00 loop", Printed());
			EngineHost.paceToClock = false;
			Frames(65);		// the On=1 clip (1 s) disables the canvas, then the title hides it
			Assert.False(t.goAppStartCanvas.activeSelf);
		} finally {
			EngineHost.paceToClock = false;
		}

		// The egg switches between 999 and 1000. A MaxScore of 999 still shows the normal egg, and
		// 1000 shows the gold one. Restart saves the prefs before rebooting, so the new boot reads
		// the value.
		PlayerPrefs.SetInt("MaxScore", 999);
		Restart();
		Frames(1);
		Assert.True(Title.goTamagoNormal.activeSelf);
		PlayerPrefs.SetInt("MaxScore", 1000);
		Restart();
		Frames(1);
		Assert.False(Title.goTamagoNormal.activeSelf);
		Assert.True(Title.goTamagoGold.activeSelf);
	}

	[Fact]
	public void OptionsShowChangeAndSaveVolumes()
	{
		Frames(1);
		var t = Title;
		var audio = BelraLor_Audio.Instance;
		var bgm = Get<Slider>("OptionCanvas/SliderBGM");
		var se = Get<Slider>("OptionCanvas/SliderSE");
		Click("GameTitleController", "OpenOptionCanvas");
		Assert.Equal(1, On(t.goOptionCanvas));
		Assert.Equal((1f, 1f), (bgm.value, se.value));

		// The slider value is multiplied by 100 for the stored volume (0.5 becomes 50), and the
		// BGM AudioSource takes 0.5 straight away.
		bgm.value = 0.5f;
		Click("GameTitleController", "SetBGMVolume");
		Assert.Equal(50, audio.bgmVolume);
		Assert.Equal(0.5f, audio.GetComponent<AudioSource>().volume);		// the BGM source, live
		// An SE slider value of 0.25 is applied to the next sound effect, which plays at volume
		// 0.25.
		se.value = 0.25f;
		Click("GameTitleController", "SetSEVolume");
		Click("GameTitleController", "PlayButtonSE");
		Assert.Contains("[sound] se01 volume 0.25", Printed());
		// By the time the canvas is closed, the prefs file holds the volumes as integers: 50 and
		// 25.
		Click("GameTitleController", "CloseOptionCanvas");
		Assert.Equal(0, On(t.goOptionCanvas));
		Assert.Contains("BgmVolume\t50", SavedPrefs());
		Assert.Contains("SeVolume\t25", SavedPrefs());

		// After the reboot, both the stored volumes and the slider positions must come back from
		// the saved prefs.
		Restart();
		Frames(1);
		int mark = Printed().Length;
		Click("GameTitleController", "PlayButtonSE");
		Assert.Contains("[sound] se01 volume 0.25", Since(mark));
		Assert.Equal(50, BelraLor_Audio.Instance.bgmVolume);
		Click("Canvas/ButtonOption", "OnClickButton");		// the option button opens it too
		Assert.Equal(1, On(Title.goOptionCanvas));
		Assert.Equal((0.5f, 0.25f), (Get<Slider>("OptionCanvas/SliderBGM").value, Get<Slider>("OptionCanvas/SliderSE").value));
	}

	[Fact]
	public void QuitDialogWithRectangleAd()
	{
		Frames(1);
		var quit = Title.goAppQuitCanvas;
		int mark = Printed().Length;
		// Holding Escape for one frame is enough to open the quit dialog, and the dialog shows the
		// rectangle ad with it.
		EngineHost.HoldKey(KeyCode.Escape);
		EngineHost.Frame();
		Assert.Equal(1, On(quit));
		Assert.Contains("[ad] show MediumRectangle at Center", Since(mark));

		mark = Printed().Length;
		Click("GameTitleController", "CloseAppQuitCanvas");
		Assert.Equal(0, On(quit));
		Assert.Contains("[ad] hide MediumRectangle at Center", Since(mark));

		mark = Printed().Length;
		Click("GameTitleController", "OpenAppQuitCanvas");
		Assert.Equal(1, On(quit));
		Assert.Contains("[ad] show MediumRectangle at Center", Since(mark));
		// CloseApp is the only step in this test that sets quitRequested.
		Assert.False(EngineHost.quitRequested);
		Click("GameTitleController", "CloseApp");
		Assert.True(EngineHost.quitRequested);
	}

	[Fact]
	public void SceneChangesFadeAndIgnoreClicksDuringTheFade()
	{
		Frames(1);
		var t = Title;
		// Starting a scene change begins a fade while the old scene stays active.
		Click("Canvas/title_btn_collection", "OnClickButtonCollection");
		Assert.True(SceneChangeManager.Instance.isFade());
		Assert.Equal("game_title", EngineHost.activeScene);
		// During the fade, the start button and both dialogs must do nothing, so both canvases
		// stay at 0.
		Click("Canvas/title_btn_start1", "OnClickButtonStart");		// ignored
		Click("GameTitleController", "OpenOptionCanvas");			// ignored
		Click("GameTitleController", "OpenAppQuitCanvas");		// ignored
		Assert.Equal((0, 0), (On(t.goOptionCanvas), On(t.goAppQuitCanvas)));
		WaitScene("game_collection");
		Assert.False(SceneChangeManager.Instance.isFade());

		Click("Canvas/ButtonTitle", "OnClick");
		Assert.True(SceneChangeManager.Instance.isFade());
		WaitScene("game_title");
		Click("Canvas/title_btn_start1", "OnClickButtonStart");
		// The start button's fade is already running, so the collection click is dropped and
		// game_main is reached.
		Click("Canvas/title_btn_collection", "OnClickButtonCollection");	// ignored
		WaitScene("game_main");

		Result(5);
		// Retry fades straight back into game_main, and the title button pressed during that fade
		// is ignored.
		Click("Canvas/ButtonRetry", "OnClick");
		Assert.True(SceneChangeManager.Instance.isFade());
		Click("Canvas/ButtonTitle", "OnClick");		// ignored
		WaitScene("game_main");
		Assert.False(SceneChangeManager.Instance.isFade());
	}

	[Fact]
	public void ResultScoreRecordDishBadgeAndSave()
	{
		Frames(1);
		// Loading the result screen must put timeScale back to 1.
		Time.timeScale = 0.6f;		// as the round leaves it
		int mark = Printed().Length;
		// A score of 45 is a first record. It maps to a dish whose flag 9 is saved, and the badge
		// shows because the dish is new.
		Result(45);
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal("45", Get<Text>("Canvas/ScoreText").text);
		Assert.True(Get<SpriteRenderer>("NewRecord").enabled);
		var food = Get<SpriteRenderer>("foodImage").sprite;
		Assert.Equal((256f, 256f, 128f), (food.rect.width, food.rect.height, food.pivot.x));
		Assert.Equal("茶碗蒸し", Get<Text>("Canvas/EggDishName").text);
		Assert.True(Find("StarBadge").activeSelf);
		Assert.Contains("MaxScore\t45", SavedPrefs());
		Assert.Contains("EggGetFlag9\t1", SavedPrefs());
		var back = Get<Image>("Canvas/BackImage");
		Assert.Equal((540f, 1138f, 0f), (back.size.x, back.size.y, back.sprite.pivot.x));
		Assert.Contains("[ad] show SmartBanner at Top", Since(mark));

		// A score of 10 is below 45, so there is no record. It maps to dish 3, which is new, so
		// the result still saves and shows the badge.
		Result(10);		// no record, a new dish: badge and save
		Assert.False(Get<SpriteRenderer>("NewRecord").enabled);
		Assert.Equal("目玉焼きトースト", Get<Text>("Canvas/EggDishName").text);
		Assert.True(Find("StarBadge").activeSelf);
		Assert.Contains("EggGetFlag3\t1", SavedPrefs());
		Assert.Contains("MaxScore\t45", SavedPrefs());

		// Probe only reaches the file if something calls a save, so its absence shows that the
		// repeated score of 10 saved nothing.
		PlayerPrefs.SetInt("Probe", 1);		// written only if the result saves
		Result(10);		// nothing new: no badge, no save
		Assert.False(Get<SpriteRenderer>("NewRecord").enabled);
		Assert.False(Get<GameResultScript>("GameResult").goStarBadge.activeSelf);
		Assert.DoesNotContain("Probe", SavedPrefs());

		// A score of 50 beats 45 and lands on the already known dish 9, so MaxScore is saved but
		// no badge is shown.
		Result(50);		// a record on a known dish: no badge, saved
		Assert.True(Get<SpriteRenderer>("NewRecord").enabled);
		Assert.Equal("茶碗蒸し", Get<Text>("Canvas/EggDishName").text);
		Assert.False(Get<GameResultScript>("GameResult").goStarBadge.activeSelf);
		Assert.Contains("MaxScore\t50", SavedPrefs());
	}

	[Fact]
	public void ShareTextOrScreenshotWithBannerHidden()
	{
		Frames(1);
		Result(45);
		string shot = Path.Combine(EngineHost.persistentDataPath, "tamagolastss.png");

		int mark = Printed().Length;
		// In the click's own frame, the banner is hidden and the 540x1138 screenshot is written.
		// The text is shared one frame later, the banner comes back one frame after that, and two
		// further frames print nothing.
		Click("GameResult", "Share", 0);
		Assert.Equal("[ad] hide SmartBanner at Top\n[screenshot] " + shot + " (540x1138)\n", Since(mark));
		Frames(1);
		Assert.EndsWith("[share] text: 45回成功！\n", Since(mark));
		Frames(1);
		Assert.EndsWith("[ad] show SmartBanner at Top\n", Since(mark));
		int end = Printed().Length;
		Frames(2);
		Assert.Equal(end, Printed().Length);

		mark = Printed().Length;
		// Argument 1 follows the same sequence, but it also shares the screenshot file as an image
		// after the text.
		Click("GameResult", "Share", 1);
		Frames(2);
		Assert.Equal("[ad] hide SmartBanner at Top\n[screenshot] " + shot + " (540x1138)\n[share] text: 45回成功！\n"
			+ "[share] image: " + EngineHost.persistentDataPath + "/tamagolastss.png (540x1138)\n[ad] show SmartBanner at Top\n", Since(mark));
	}

	[Fact]
	public void CollectionIconsAndInfoPanel()
	{
		// These prefs are set before Restart, which saves them, so the new boot starts with a best
		// score of 12 and only dish 3 unlocked.
		PlayerPrefs.SetInt("MaxScore", 12);
		PlayerPrefs.SetInt("EggGetFlag3", 1);
		Restart();
		Frames(1);
		int mark = Printed().Length;
		Click("Canvas/title_btn_collection", "OnClickButtonCollection");
		WaitScene("game_collection");
		var c = Get<GameCollectionControllerScript>("GameCollectionController");
		Assert.Equal((540f, 1000f), (Get<Image>("Canvas/BackImage").size.x, Get<Image>("Canvas/BackImage").size.y));
		Assert.Equal("12", Get<Text>("Canvas/BestScore").text);
		Assert.Contains("[ad] show SmartBanner at Top", Since(mark));

		const string icon = "Canvas/ScrollView/Content/EggDishIcon(Clone)";
		// Each dish icon is a clone of the template under the scroll view's Content object. There
		// are 42 of them, numbered 0 to 41 in the same order.
		var icons = Scenes.Active().Where(a => a.path == icon).Select(a => a.go).ToList();
		Assert.Equal(42, icons.Count);		// the dish list
		Assert.Equal(Enumerable.Range(0, icons.Count), icons.Select(i => i.GetComponent<EggDishIconScript>().dishNo));
		// The icons differ in width, and the fourth icon is 80 wide instead of 96.
		Assert.Equal(new[] { 96f, 96f, 96f, 80f, 96f }, icons.Take(5).Select(i => i.GetComponent<Image>().size.x));
		Assert.False(c.goEggDishIcon.activeSelf);

		// Only flag 3 is set, so icon #2 leaves the info panel closed and #3 opens it with dish
		// 3's name and text.
		Click(icon + "#2", "OnButton");		// locked
		Assert.Equal(0, On(c.goEggInfoCanvas));
		Click(icon + "#3", "OnButton");
		Assert.Equal(1, On(c.goEggInfoCanvas));
		var image = Get<Image>("EggInfoCanvas/EggImage");
		Assert.Equal((256f, 256f, 0f), (image.size.x, image.size.y, image.sprite.pivot.x));
		Assert.Equal("目玉焼きトースト", Get<Text>("EggInfoCanvas/Name").text);
		Assert.Equal("トーストに目玉焼きが乗った\nシンプルだけど相性の良い\nお手軽料理", Get<Text>("EggInfoCanvas/Info").text);
		Click("GameCollectionController", "CloseEggEidhInfo");
		Assert.Equal(0, On(c.goEggInfoCanvas));
	}

	[Fact]
	public void AdsBannerRectangleAndInterstitial()
	{
		Frames(1);
		// At boot, both ads are requested and logged as hidden before anything shows them.
		Assert.Contains("[ad] hide SmartBanner at Top\n[ad] hide MediumRectangle at Center\n", Since(0));		// requested, loaded hidden
		var ads = AdMobManager.Instance;
		int mark = Printed().Length;
		ads.showBannerView();
		ads.showRectangleView();
		ads.hideBannerView();
		ads.hideRectangleView();
		ads.showRectangleView();
		// hideBannerAndRectangle logs two hides, one for the banner and one for the rectangle.
		ads.hideBannerAndRectangle();
		Assert.Equal("[ad] show SmartBanner at Top\n[ad] show MediumRectangle at Center\n[ad] hide SmartBanner at Top\n"
			+ "[ad] hide MediumRectangle at Center\n[ad] show MediumRectangle at Center\n"
			+ "[ad] hide SmartBanner at Top\n[ad] hide MediumRectangle at Center\n", Since(mark));

		int calls = 0;
		// With no interstitial loaded, the callback still runs once and nothing is shown.
		AdMobManager.DisplayInterstitial(() => calls++);		// none loaded: only the callback
		Assert.Equal(1, calls);
		Assert.DoesNotContain("Interstitial", Printed());
		// After one request, each display shows and closes an ad and runs its callback. A closed
		// ad is reloaded, so three displays give three show/close pairs but only two counted
		// callbacks, because the third call passes none.
		ads.RequestInterstitial();
		AdMobManager.DisplayInterstitial(() => calls++);
		AdMobManager.DisplayInterstitial(() => calls++);		// reloaded when the first was closed
		AdMobManager.DisplayInterstitial();
		Assert.Equal(3, calls);
		// Splitting on the show/close pair gives one more piece than the number of occurrences.
		Assert.Equal(3, Since(0).Split("[ad] show Interstitial full screen\n[ad] close Interstitial\n").Length - 1);
	}

	[Fact]
	public void SavedDataSurvivesRestartAndRecordRule()
	{
		Frames(1);
		StartRound();
		// The first round of a fresh app shows the 500-wide manual image.
		Assert.Equal(500f, Get<Image>("GameStartCanvas/GameManualImage").size.x);		// GameManualImage
		Result(120);
		// Zeroing the static imitates a new process, so the 120 seen after Restart can only have
		// come from the saved prefs.
		GameDataManager.gdMaxScore = 0;		// as a new process starts
		Restart();
		Frames(1);
		Assert.Equal(120, GameDataManager.gdMaxScore);
		// A score of 120 unlocks dish 17 but not dish 16.
		Assert.True(GameDataManager.Instance.checkEggGetFlag(17));		// スパニッシュオムレツ, 120
		Assert.False(GameDataManager.Instance.checkEggGetFlag(16));
		StartRound();
		// After a reboot with saved data, the first round's manual image is 480 wide, and after
		// the next reboot it is 500 again.
		Assert.Equal(480f, Get<Image>("GameStartCanvas/GameManualImage").size.x);		// GameManualImage02
		Restart();
		Frames(1);
		StartRound();
		Assert.Equal(500f, Get<Image>("GameStartCanvas/GameManualImage").size.x);

		var data = GameDataManager.Instance;
		// A score of 80 is below the maximum of 120, so the maximum is kept and the update flag
		// stays false.
		data.SetGameScore(80);
		Assert.Equal((80, 120, false), (GameDataManager.gdNowScore, GameDataManager.gdMaxScore, GameDataManager.gdMaxScoreUpdateFlag));
		data.SetGameScore(121);
		Assert.Equal((121, 121, true), (GameDataManager.gdNowScore, GameDataManager.gdMaxScore, GameDataManager.gdMaxScoreUpdateFlag));
		// Repeating the current maximum does not count as a record.
		data.SetGameScore(121);
		Assert.False(GameDataManager.gdMaxScoreUpdateFlag);
		// Scores are capped at 9999: 20000 is stored as 9999 for both the current and the maximum
		// score, and counts as a record.
		data.SetGameScore(20000);
		Assert.Equal((9999, 9999, true), (GameDataManager.gdNowScore, GameDataManager.gdMaxScore, GameDataManager.gdMaxScoreUpdateFlag));
	}

	[Fact]
	public void DuplicateManagersDestroyThemselvesOnTheSecondTitleLoad()
	{
		Frames(1);
		var types = new[] { typeof(GameManager), typeof(GameDataManager), typeof(SceneChangeManager), typeof(BelraLor_Audio), typeof(AdMobManager) };
		// The managers created by the first title load are recorded, so they can be compared with
		// what exists after game_title loads again.
		var originals = types.Select(t => UnityEngine.Object.FindObjectOfType(t)).ToArray();
		Click("Canvas/title_btn_collection", "OnClickButtonCollection");
		WaitScene("game_collection");
		// If a second GameDataManager reloaded the prefs, this unsaved 77 would be overwritten.
		GameDataManager.gdMaxScore = 77;		// not saved: a second GameDataManager loading would lose it
		Click("Canvas/ButtonTitle", "OnClick");
		WaitScene("game_title");
		// A few extra frames give the duplicate managers time to destroy themselves.
		Frames(3);
		// For each of the five manager types, exactly one instance must remain, and it must be the
		// one recorded at the start.
		for (int i = 0; i < types.Length; i++) {
			var found = UnityEngine.Object.FindObjectsOfType(types[i]);
			Assert.Single(found);
			Assert.Same(originals[i], found[0]);
		}
		// Only one AudioListener may remain after the reload.
		Assert.Single(UnityEngine.Object.FindObjectsOfType(typeof(AudioListener)));
		Assert.Equal(77, GameDataManager.gdMaxScore);
	}
}
