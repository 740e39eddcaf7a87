// The game's scenes, built in code (scenes are not written as files): the objects that the scripts
// find by name or path, their components, the Inspector fields, and the clips that the animators
// play (clips are assets too). Art is blank placeholder sprites.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using GoogleMobileAds.Api;
using SocialConnector;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;

/// <summary>
/// Each scene is built in code as a tree of named objects. Register gives EngineHost one builder
/// per scene name, and Active and Show read back whichever objects are active at that moment.
/// </summary>
public static class Scenes
{
	public static void Register()
	{
		// Program.Main calls Register before EngineHost.Boot("game_title"), so the scene it boots
		// already has a builder here.
		EngineHost.RegisterScene("game_title", TitleScene);
		EngineHost.RegisterScene("game_main", MainScene);
		EngineHost.RegisterScene("game_result", ResultScene);
		EngineHost.RegisterScene("game_collection", CollectionScene);
	}

	static void TitleScene()
	{
		// The controller is made first so the title sprites become its children, with paths like
		// GameTitleController/TamagoNormal in Show and Program.Find.
		var controller = Make("GameTitleController");
		var title = controller.AddComponent<GameTitleControllerScript>();
		Make("title_bg_new", controller).AddComponent<SpriteRenderer>().sprite = Blank("title_bg", 540, 1138);
		title.goTamagoNormal = Make("TamagoNormal", controller);
		title.goTamagoNormal.AddComponent<SpriteRenderer>().sprite = Blank("tamago_normal", 128, 160);
		title.goTamagoGold = Make("TamagoGold", controller);
		title.goTamagoGold.AddComponent<SpriteRenderer>().sprite = Blank("tamago_gold", 128, 160);
		title.goTamagoWaku = Make("TamagoWaku", controller);
		title.goTamagoWaku.AddComponent<Animator>();

		var canvas = Make("Canvas");
		title.goGameLoadingImage = Make("GameLoadingImage", canvas);
		title.goGameLoadingImage.AddComponent<Image>();
		// Both title buttons get the same script type, title_btn_start1; the object's name is the
		// only difference between them.
		Make("title_btn_start1", canvas).AddComponent<title_btn_start1>();
		Make("title_btn_collection", canvas).AddComponent<title_btn_start1>();
		// OptionCanvas is a root object, not under Canvas. The option button is handed the same
		// object the controller holds, so both act on one canvas.
		title.goOptionCanvas = CanvasWithAnimator("OptionCanvas");
		Make("ButtonOption", canvas).AddComponent<SpriteButtonOptionScript>().goOptionCanvas = title.goOptionCanvas;
		title.goOptionSliderBGM = Make("SliderBGM", title.goOptionCanvas);
		title.goOptionSliderBGM.AddComponent<Slider>();
		title.goOptionSliderSE = Make("SliderSE", title.goOptionCanvas);
		title.goOptionSliderSE.AddComponent<Slider>();
		Make("ButtonClose", title.goOptionCanvas).AddComponent<OptionCloseScript>();
		title.goAppQuitCanvas = CanvasWithAnimator("AppQuitCanvas");
		title.goAppStartCanvas = CanvasWithAnimator("AppStartCanvas");
		// AppStartCanvas's Canvas is disabled one second after its Animator's On is set to 1.
		DisableCanvasOn(title.goAppStartCanvas, 1.0f);

		var managers = Make("GameManagers");
		managers.AddComponent<GameManager>();
		managers.AddComponent<GameDataManager>();
		managers.AddComponent<SceneChangeManager>();
		var audio = managers.AddComponent<BelraLor_Audio>();
		// Lists keep the order written here, so an index into BGMList or SEList picks the name at
		// that place. BGM clips are 60 s and SE clips are 0.5 s, which is 22050 samples at 44100
		// Hz.
		audio.BGMList = new[] { "bgm01", "bgm02", "bgm04" }.Select(n => Clip(n, 60f)).ToList();
		audio.SEList = new[] { "se01", "se04", "se05", "se06", "se07", "se08", "se11", "se12", "se14", "se15", "se16" }.Select(n => Clip(n, 0.5f)).ToList();
		// mixer is a non-public instance field, so it is set through SetField the way the
		// Inspector would set it.
		SetField(audio, "mixer", new AudioMixer { name = "Mixer" });
		managers.AddComponent<AdMobManager>();
	}

	static void MainScene()
	{
		var main = Make("GameMain");
		var game = main.AddComponent<GameMainController>();
		// Nesting gives GameMain/FryPan/ButtonFrypanPush. Animator, FrypanScript, the sprite and
		// later udeScript.goFryPan all refer to the inner button object, not to FryPan.
		var frypan = Make("ButtonFrypanPush", Make("FryPan", main));
		frypan.AddComponent<Animator>();
		frypan.AddComponent<FrypanScript>();
		frypan.AddComponent<SpriteRenderer>().sprite = Blank("frypan", 400, 120);
		var tamagoAll = Make("TamagoAll", main);
		tamagoAll.AddComponent<Animator>();
		var tamago = Make("Tamago", tamagoAll);
		tamago.AddComponent<Animator>();
		tamago.AddComponent<TamagoScript>();
		tamago.AddComponent<AudioSource>().clip = Clip("se03", 0.3f);
		var normal = Make("TamagoNormal", tamago);
		normal.AddComponent<SpriteRenderer>();
		// Sprites names the frames tamago_normal0 to tamago_normal4, all 128x160.
		normal.AddComponent<TamagoNormalScript>().tamagoNormalSprite = Sprites("tamago_normal", 5, 128, 160);
		var middle = Make("TamagoMiddle", tamago);
		middle.AddComponent<SpriteRenderer>();
		middle.AddComponent<TamagoMiddleScript>().tamagoMiddleSprite = Sprites("tamago_middle", 3, 128, 160);
		var big = Make("TamagoBig", tamago);
		big.AddComponent<SpriteRenderer>();
		big.AddComponent<TamagoBigScript>().tamagoFunSprite = Sprites("tamago_fun", 3, 160, 200);
		// TamagoBig and the guard effect start inactive. Active skips them and anything under them
		// until a script activates them.
		big.SetActive(false);
		var effect = Make("EffectTamagoGuard", tamago);
		effect.AddComponent<SpriteRenderer>().sprite = Blank("effect_guard", 200, 200);
		effect.SetActive(false);

		var kara = Make("Kara", tamagoAll);
		var karaRenderer = kara.AddComponent<SpriteRenderer>();
		var crack = new AnimationClip("KaraHibi", 0.5f, 12f);
		// Keys fall at k/12 s, which gives 0, 0.083, 0.167, 0.25 and 0.333. pose is declared
		// inside the loop, so each lambda captures its own sprite; one shared variable would leave
		// every key setting kara_hibi4.
		for (int k = 0; k <= 4; k++) {
			var pose = Blank("kara_hibi" + k, 160, 200);
			crack.Key(k / 12f, () => karaRenderer.sprite = pose);
		}
		kara.AddComponent<Animator>().SetState("KaraHibi", crack, new KaraHibiStateScript());

		var okan = Make("Okan", main);
		okan.AddComponent<OkanHontaiScript>();
		var body = okan.AddComponent<Animator>();
		// Each Okan trigger name is paired with a 1-second clip whose event at time 0 carries a
		// hook name.
		body.AddTriggerClip("OkanSuperChangeTrigger", new AnimationClip("OkanSuperChange", 1.0f).Event(0f, "PlaySEHyperChange"));
		body.AddTriggerClip("OkanSuperChangeReverseTrigger", new AnimationClip("OkanSuperChangeReverse", 1.0f).Event(0f, "PlaySEHyperReverse"));
		body.AddTriggerClip("OkanSuperChangeSecondTrigger", new AnimationClip("OkanSuperChangeSecond", 1.0f).Event(0f, "PlaySESuperChangeSecondStart"));
		var ude = Make("OkanUdeAnime", Make("OkanUdeAnimeONOFF", okan));
		var udeScript = ude.AddComponent<OkanUdeScript>();
		udeScript.goFryPan = frypan;
		var arm = ude.AddComponent<Animator>();
		// Plain and slow attacks strike at 0.4 s, and the charged attacks at 1.0 s. All four share
		// one OkanUdeScript, whose OkanAttackFlag they toggle.
		arm.AddTriggerClip("OkanAttackTrigger", Attack("OkanAttack", 0.4f, "PlayEffectShock01SE", udeScript));
		arm.AddTriggerClip("OkanAttackSlowTrigger", Attack("OkanAttackSlow", 0.4f, "PlayEffectShock01SE", udeScript));
		arm.AddTriggerClip("OkanAttackTameTrigger", Attack("OkanAttackTame", 1.0f, "PlayEffectShock01TameSE", udeScript));
		arm.AddTriggerClip("OkanAttackFirstTameTrigger", Attack("OkanAttackFirstTame", 1.0f, "PlayEffectShock01TameSE", udeScript));
		Make("MusukoSakebi", Make("SuperOkan", okan)).AddComponent<Animator>();
		// Face gives each face object a blank 200x200 sprite named after the object.
		game.goOkanKao = Face("OkanKao", okan);
		game.goOkanKao2 = Face("OkanKao2", okan);
		game.goOkanKao3 = Face("OkanKao3", okan);

		game.goGameStartCanvas = CanvasWithAnimator("GameStartCanvas");
		// This start canvas gets a shorter On clip: its Canvas is disabled at 0.5 s.
		DisableCanvasOn(game.goGameStartCanvas, 0.5f);
		// The field is named goGaomeStartImage, while the object it holds is named
		// GameManualImage; Show and Find see the object's name.
		game.goGaomeStartImage = Make("GameManualImage", game.goGameStartCanvas);
		game.goGaomeStartImage.AddComponent<Image>();

		var canvas = Make("Canvas");
		Make("ScoreText", canvas).AddComponent<Text>().text = "0";
		var stop = Make("ButtonStop", canvas).AddComponent<ButtonStop>();
		// CanvasStop is a root object, not under Canvas. It is made inactive below, so it and its
		// buttons are missing from Active until something activates it.
		stop.goCanvasStop = Make("CanvasStop");
		stop.goCanvasStop.AddComponent<Canvas>();
		// the pause canvas's buttons: their button events call GameMain's RetryGameScreen and ReturnTitleScreen
		Make("ButtonRetry", stop.goCanvasStop);
		// These two buttons have no components, so Program.Click finds no method on them and
		// throws, unless the method is OnMouseUpAsButton.
		Make("ButtonTitle", stop.goCanvasStop);
		stop.goCanvasStop.SetActive(false);
	}

	static void ResultScene()
	{
		var result = Make("GameResult").AddComponent<GameResultScript>();
		var canvas = Make("Canvas");
		result.goBackImage = Make("BackImage", canvas);
		result.goBackImage.AddComponent<Image>();
		// Only the result controller's own fields point at objects. ScoreText here is reached by
		// name or path alone.
		Make("ScoreText", canvas).AddComponent<Text>();
		result.goTextEggDishName = Make("EggDishName", canvas);
		result.goTextEggDishName.AddComponent<Text>();
		Make("ButtonRetry", canvas).AddComponent<ButtonRetryScript>();
		Make("ButtonTitle", canvas).AddComponent<ButtonTitleScript>();
		Make("NewRecord").AddComponent<SpriteRenderer>().sprite = Blank("new_record", 200, 80);
		var food = Make("foodImage");
		food.AddComponent<SpriteRenderer>();
		food.AddComponent<FoodImageScript>();
		// StarBadge starts inactive, so it is hidden from Show until the result script turns it
		// on.
		result.goStarBadge = Make("StarBadge");
		result.goStarBadge.AddComponent<SpriteRenderer>().sprite = Blank("star_badge", 80, 80);
		result.goStarBadge.SetActive(false);
		result.goShareControl = Make("ShareControl");
		result.goShareControl.AddComponent<ShareControl>();
	}

	static void CollectionScene()
	{
		var collection = Make("GameCollectionController").AddComponent<GameCollectionControllerScript>();
		var canvas = Make("Canvas");
		collection.goBackImage = Make("BackImage", canvas);
		collection.goBackImage.AddComponent<Image>();
		collection.goBestScoreNum = Make("BestScore", canvas);
		collection.goBestScoreNum.AddComponent<Text>();
		collection.goScrollContent = Make("Content", Make("ScrollView", canvas));
		collection.goEggDishIcon = Make("EggDishIcon", canvas);
		collection.goEggDishIcon.AddComponent<EggDishIconScript>();
		var icon = collection.goEggDishIcon.AddComponent<Image>();
		icon.sprite = Blank("egg_dish_locked", 96, 96);
		icon.SetNativeSize();
		// The icon is built inactive after SetNativeSize sizes it to its 96x96 blank sprite.
		collection.goEggDishIcon.SetActive(false);
		Make("ButtonTitle", canvas).AddComponent<ButtonTitleScript>();
		collection.goEggInfoCanvas = CanvasWithAnimator("EggInfoCanvas");
		collection.goEggInfoEggImage = Make("EggImage", collection.goEggInfoCanvas);
		collection.goEggInfoEggImage.AddComponent<Image>();
		collection.goEggInfoName = Make("Name", collection.goEggInfoCanvas);
		collection.goEggInfoName.AddComponent<Text>();
		collection.goEggInfoInfo = Make("Info", collection.goEggInfoCanvas);
		collection.goEggInfoInfo.AddComponent<Text>();
	}

	/// <summary>
	/// With no parent the object is a root. Names need not be unique, so several objects can share
	/// a path; Program.Find tells them apart with "#N".
	/// </summary>
	static GameObject Make(string name, GameObject parent = null)
	{
		var go = new GameObject(name);
		if (parent != null) go.transform.SetParent(parent.transform);
		return go;
	}

	/// <summary>
	/// Canvas and Animator are both added so that DisableCanvasOn can find them with GetComponent.
	/// </summary>
	static GameObject CanvasWithAnimator(string name)
	{
		var go = Make(name);
		go.AddComponent<Canvas>();
		go.AddComponent<Animator>();
		return go;
	}

	/// <summary>On = 1 plays a clip that disables the object's Canvas at its end.</summary>
	static void DisableCanvasOn(GameObject go, float length)
	{
		// The Canvas is looked up once here, and the key's lambda disables that same component
		// when the clip reaches its length.
		var canvas = go.GetComponent<Canvas>();
		go.GetComponent<Animator>().AddIntClip("On", 1, new AnimationClip(go.name + "On", length).Key(length, () => canvas.enabled = false));
	}

	/// <summary>An attack: OkanAttackFlag is true for a few frames from the impact, where the sound hook is called.</summary>
	static AnimationClip Attack(string name, float impact, string hook, OkanUdeScript ude)
	{
		// With impact 0.4 the flag is true from 0.4 to 0.52 s and the clip ends at 0.6. With
		// impact 1.0 the flag runs from 1.0 to 1.12 and the clip ends at 1.2.
		return new AnimationClip(name, impact + 0.2f)
			.Key(impact, () => ude.OkanAttackFlag = true).Event(impact, hook)
			.Key(impact + 0.12f, () => ude.OkanAttackFlag = false);
	}

	static GameObject Face(string name, GameObject parent)
	{
		var go = Make(name, parent);
		go.AddComponent<SpriteRenderer>().sprite = Blank(name, 200, 200);
		return go;
	}

	static Sprite Blank(string name, int width, int height)
	{
		// The rect covers the whole texture, and the pivot is the centre.
		return Sprite.Create(new Texture2D(width, height) { name = name }, new Rect(0, 0, width, height), new Vector2(0.5f, 0.5f));
	}

	static List<Sprite> Sprites(string name, int count, int width, int height)
	{
		return Enumerable.Range(0, count).Select(i => Blank(name + i, width, height)).ToList();
	}

	/// <summary>
	/// Clips are mono, 44100 Hz and not streamed. The cast truncates, so 0.3 s gives 13230 samples.
	/// </summary>
	static AudioClip Clip(string name, float seconds) { return AudioClip.Create(name, (int)(44100 * seconds), 1, 44100, false); }

	/// <summary>A [SerializeField] that the Inspector would set.</summary>
	static void SetField(object target, string field, object value)
	{
		// Only non-public instance fields are searched. For a public or static field, or a
		// misspelt name, GetField returns null and SetValue throws.
		target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
	}

	/// <summary>The active objects by path, with their state.</summary>
	public static IEnumerable<(string path, GameObject go)> Active()
	{
		var list = new List<(string, GameObject)>();
		// This is a depth-first walk in child order. An inactive object ends its branch, so its
		// children are left out even when they are active themselves.
		void Walk(GameObject go, string path)
		{
			if (!go.activeSelf) return;
			list.Add((path, go));
			for (int i = 0; i < go.transform.childCount; i++) {
				var child = go.transform.GetChild(i).gameObject;
				Walk(child, path + "/" + child.name);
			}
		}
		// The list keeps the order of Roots and then the walk order, and Program.Find's "#N"
		// counts in this order.
		foreach (var root in EngineHost.Roots()) Walk(root, root.name);
		return list;
	}

	public static string Show()
	{
		var sb = new StringBuilder("-- scene " + EngineHost.activeScene + ", frame " + EngineHost.frameCount + ", timeScale " + Time.timeScale + "\n");
		foreach (var (path, go) in Active()) {
			var parts = new List<string>();
			var text = go.GetComponent<Text>();
			if (text != null) parts.Add("text \"" + text.text.Replace("\n", "\\n") + "\"");
			var sr = go.GetComponent<SpriteRenderer>();
			// The tint is printed only when green is below 1; a tint that changes only red, blue
			// or alpha does not show.
			if (sr != null) parts.Add("sprite " + SpriteName(sr.sprite) + (sr.enabled ? "" : " (disabled)") + (sr.color.g < 1f ? " tint " + sr.color : ""));
			var image = go.GetComponent<Image>();
			if (image != null) parts.Add("image " + SpriteName(image.sprite) + " size " + image.size.x + "x" + image.size.y);
			var canvas = go.GetComponent<Canvas>();
			// A canvas is reported only when it is disabled; enabled canvases add nothing to the
			// line.
			if (canvas != null && !canvas.enabled) parts.Add("canvas disabled");
			var anim = go.GetComponent<Animator>();
			// Describe is called twice, and an empty description leaves the animator out of the
			// line.
			if (anim != null && anim.Describe() != "") parts.Add("animator " + anim.Describe());
			var slider = go.GetComponent<Slider>();
			if (slider != null) parts.Add("slider " + slider.value);
			sb.Append(path + (parts.Count > 0 ? "  [" + string.Join("; ", parts) + "]" : "") + "\n");
		}
		return sb.ToString();
	}

	static string SpriteName(Sprite s)
	{
		if (s == null) return "none";
		// A sprite named egg_dish_locked at 96x96 prints as "egg_dish_locked (96x96)". An unnamed
		// sprite prints as "(96x96)".
		return (s.name != "" ? s.name + " " : "") + "(" + s.rect.width + "x" + s.rect.height + ")";
	}
}
