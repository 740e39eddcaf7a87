// Tests of a round in game_main (GameMainController, ButtonStop, the pause screen's exits, the arm, body
// and pan hooks, the shell crack pose), played through the example's scenes,
// then the rules a round rests on.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameRoundTests : GameTest
{
	const string ArmPath = "GameMain/Okan/OkanUdeAnimeONOFF/OkanUdeAnime";
	GameMainController game;
	OkanUdeScript ude;

	/// <summary>From the title into a round; with dismiss, the first tap closes the manual (its clip lasts 0.5 s).</summary>
	void StartRound(bool dismiss = true, bool click = true)
	{
		if (click) Click("Canvas/title_btn_start1", "OnClickButtonStart");
		WaitScene("game_main");
		game = Get<GameMainController>("GameMain");
		ude = Get<OkanUdeScript>(ArmPath);
		if (dismiss) { Tap(); Frames(31); }
	}

	/// <summary>A press in the play area (or at pixel height y, counted up), and its frame.</summary>
	static void Tap(float y = 500) { EngineHost.Press(270, y); EngineHost.Frame(); }

	/// <summary>Runs to the next impact (the arm clip's key sets OkanAttackFlag) and then the frame that
	/// resolves it, tapping on that frame when guard is set (Update reads the tap before the attack).</summary>
	void Attack(bool guard)
	{
		for (int i = 0; i < 1200 && ude.OkanAttackFlag; i++) EngineHost.Frame();
		for (int i = 0; i < 1200 && !ude.OkanAttackFlag; i++) EngineHost.Frame();
		Assert.True(ude.OkanAttackFlag, "no attack came");
		if (guard) EngineHost.Press(270, 500);
		EngineHost.Frame();
	}

	/// <summary>What the action printed.</summary>
	string Run(Action action)
	{
		int from = Printed().Length;
		action();
		return Printed().Substring(from);
	}

	static int Count(string text, string part) { return text.Split(part).Length - 1; }

	bool Face(int n) { return (n == 1 ? game.goOkanKao : n == 2 ? game.goOkanKao2 : game.goOkanKao3).activeSelf; }

	// Manual, bgm02, a guard, a hit, spam, and the end at the fourth hit.
	[Fact]
	public void RoundGuardsHitsAndEndsAtTheFourthHit()
	{
		StartRound(dismiss: false);
		Assert.Equal(new Vector2(500, 800), game.goGaomeStartImage.GetComponent<Image>().size);	// GameManualImage
		Assert.Contains("[sound] bgm02 volume 0.00 loop", Printed());
		Frames(400);
		Assert.DoesNotContain("Attack!!", Printed());	// the manual holds the round
		Tap(); Frames(31);
		Assert.False(game.goGameStartCanvas.activeSelf);

		var score = Get<Text>("Canvas/ScoreText");
		var kara = Get<SpriteRenderer>("GameMain/TamagoAll/Kara");
		var karaAnim = kara.GetComponent<Animator>();
		var effect = Find("GameMain/TamagoAll/Tamago").transform.Find("EffectTamagoGuard").gameObject;

		string s = Run(() => Attack(true));
		Assert.Equal(1, Count(s, "Attack!! : guard[True]"));
		Assert.Contains("[sound] se03", s);
		Assert.Equal("1", score.text);
		Assert.Equal(1f, game.OkanHate);
		Assert.True(effect.activeSelf);
		s = Run(() => { while (ude.OkanAttackFlag) EngineHost.Frame(); EngineHost.Frame(); });
		Assert.DoesNotContain("Attack!!", s);	// resolved once
		Assert.Equal(1, game.guardCount);
		Assert.False(effect.activeSelf);

		s = Run(() => Attack(false));
		Assert.Contains("Attack!! : guard[False]", s);
		Assert.Contains("[sound] se08", s);
		Assert.Equal(new Color(1f, 0.8f, 0.8f), kara.color);
		Assert.Equal(1, karaAnim.GetInteger("KaraHibiState"));
		Assert.Equal(-9f, game.OkanHate);
		Assert.Equal("1", score.text);
		while (ude.OkanAttackFlag) EngineHost.Frame();
		EngineHost.Frame();
		Assert.Equal(Color.white, kara.color);

		// three taps between attacks cost a hit; taps in the top 150 units do not count
		s = Run(() => { Tap(1100); Tap(1100); Tap(1100); Tap(); Tap(); });
		Assert.DoesNotContain("se08", s);
		s = Run(() => Tap());
		Assert.Contains("[sound] se08", s);
		Assert.Equal(2, karaAnim.GetInteger("KaraHibiState"));

		Attack(false);
		s = Run(() => Attack(false));
		Assert.Contains("[sound] se14", s);
		Assert.DoesNotContain("se08", s);
		Assert.Equal(1, GameDataManager.gdNowScore);
		Assert.Equal(0.6f, Time.timeScale);
		Assert.Equal(0f, BelraLor_Audio.Instance.volumeFadTarget);
		Assert.True(BelraLor_Audio.Instance.volumeFadAdd < 0);
		s = Run(() => Frames(45));
		Assert.DoesNotContain("[screenshot]", s);
		s = Run(() => Frames(10));
		Assert.Contains("[screenshot] " + Path.Combine(EngineHost.persistentDataPath, "tamagolastss.png") + " (540x1138)", s);
		Frames(30);
		var fade = GUI.drawLog.Single();
		Assert.Equal("white", fade.texture.name);
		Assert.Equal(new Color(1, 1, 1, fade.color.a), fade.color);	// fading out in white
		s = Run(() => WaitScene("game_result"));
		Assert.DoesNotContain("Attack!!", s);
		Assert.DoesNotContain("[screenshot]", s);
	}

	// The guard window is the tap's frame and three more (the arm's flag is set by hand here, so the
	// impact comes exactly when wanted); a guard at the window's end, a hit one frame after.
	[Fact]
	public void GuardWindowLastsFourFrames()
	{
		StartRound();
		Tap(); Frames(2);
		ude.OkanAttackFlag = true;
		string s = Run(() => EngineHost.Frame());
		Assert.Contains("Attack!! : guard[True]", s);
		ude.OkanAttackFlag = false;
		Frames(1);
		Tap(); Frames(3);
		ude.OkanAttackFlag = true;
		s = Run(() => EngineHost.Frame());
		Assert.Contains("Attack!! : guard[False]", s);
		Assert.Equal(1, game.guardCount);
	}

	// Phase 0 to 1 on a roll below OkanHate, 1 to 2 on the 5 percent roll, rapid attacks, the
	// last attack on the 28th guard of phase 2, and the return to phase 0 after the charged attack.
	[Fact]
	public void PhasesRunToRapidAttacksAndTheLastAttack()
	{
		StartRound();
		Attack(true);
		game.OkanHate = 99;	// the guard makes it 100: every roll is below
		string s = Run(() => Attack(true));
		Assert.Equal(100f, game.OkanHate);
		Assert.Contains("[sound] bgm04 volume 0.00 loop", s);
		Assert.Equal("bgm04", BelraLor_Audio.Instance.nowPlayingBGM);
		Assert.True(Face(3));
		Assert.False(Face(2));
		Frames(6);
		Assert.True(Face(3));
		Frames(1);
		Assert.False(Face(3));
		Attack(true);
		Assert.Equal(1, ude.OkanAttackMode);
		Assert.Equal(2f, game.LastUdeSpped);	// phase 1: double speed

		// OkanHate stays 100, so phase 1 never rolls the last attack, only the change to phase 2
		for (int i = 0; i < 60 && !Printed().Contains("se15"); i++) Attack(true);
		s = Run(() => Attack(true));
		Assert.Contains("[sound] se16", s);	// phase 2 opens with the charged attack
		Assert.Equal(2, ude.OkanAttackMode);
		Assert.Equal(1, game.OkanSuperSpecialCount);
		Assert.Equal(2.0, game.LastNextTime);
		Attack(true);
		int from = EngineHost.frameCount;
		Attack(true);
		Assert.Equal(18, EngineHost.frameCount - from);	// rapid: every 0.3 s at speed 5
		Assert.Equal(5f, game.LastUdeSpped);
		Assert.Equal(0.3, game.LastNextTime);
		for (int i = 0; i < 40 && game.OkanSuperSpecialCount < 28; i++) Attack(true);
		Assert.Equal(28, game.OkanSuperSpecialCount);

		// the last attack: charged, after which phase 0, OkanHate 0 and bgm02 return
		s = Run(() => Attack(false));
		Assert.Contains("[sound] se16", s);
		Assert.Contains("[sound] bgm02", s);
		Assert.Equal(0f, game.OkanHate);
		Attack(true);
		Assert.Equal(0, ude.OkanAttackMode);
		Assert.Equal(1f, game.OkanHate);
	}

	// In phase 0 the face follows OkanHate's band after a guard (below 10, below 40, below 99), with
	// se12 on entering bands 2 and 3; the shout (se11, +20) holds se12 back until the next guard.
	[Fact]
	public void FacesFollowOkanHateAndTheShoutHoldsBackSe12()
	{
		StartRound();
		string s = "";
		for (int i = 0; i < 30 && !s.Contains("se11"); i++) {
			game.OkanHate = -1;	// the guard makes it 0: no roll is below, so no phase change
			s = Run(() => Attack(true));
		}
		Assert.Contains("[sound] se11", s);
		Assert.DoesNotContain("se12", s);
		Assert.Equal(20f, game.OkanHate);
		Assert.True(Face(2));
		Assert.False(Face(1));
		Assert.Equal(0f, game.OkanKaoState);
		s = Run(() => Attack(true));
		Assert.Contains("[sound] se12", s);
		Assert.Equal(1f, game.OkanKaoState);
		s = Run(() => Attack(true));
		Assert.DoesNotContain("se12", s);	// same band
		game.OkanHate = 39;
		s = Run(() => Attack(true));
		Assert.Contains("[sound] se12", s);
		Assert.True(Face(3));
		Assert.False(Face(2));
		Assert.Equal(2f, game.OkanKaoState);
		game.OkanHate = -1;
		Attack(true);
		Assert.True(Face(1));
		Assert.False(Face(3));
		Assert.Equal(0f, game.OkanKaoState);
	}

	// In phase 1 a roll above OkanHate stages the last attack; while it is pending tap spam costs
	// nothing; the charged attack comes at speed 1 and its resolution returns to phase 0.
	[Fact]
	public void LastAttackFromPhase1WaivesSpamAndReturnsToPhase0()
	{
		StartRound();
		game.OkanHate = 99;
		Attack(true);
		game.OkanHate = -50;
		Attack(true);
		Assert.Equal(1, ude.OkanAttackMode);
		string s = Run(() => { for (int i = 0; i < 6; i++) Tap(); });
		Assert.DoesNotContain("se08", s);
		s = Run(() => Attack(true));
		Assert.Contains("[sound] se16", s);
		Assert.Contains("[sound] bgm02", s);
		Assert.Equal(1f, game.LastUdeSpped);
		Assert.Equal(5.0, game.LastNextTime);
		Assert.Equal(0f, game.OkanHate);
		Assert.Equal(3, game.guardCount);
		Frames(1);
		Assert.Equal(0, ude.OkanAttackMode);
	}

	// ButtonStop toggles the pause (time, canvas, rectangle ad); OnClickPause and OnClickRestart set
	// it; Pause stops time only; going to the background pauses and coming back does not resume; a
	// paused round runs nothing, taps included; during a fade the button and the background do nothing.
	[Fact]
	public void PauseStopsTheRound()
	{
		Click("Canvas/title_btn_start1", "OnClickButtonStart");
		while (EngineHost.activeScene != "game_main") EngineHost.Frame();
		Click("Canvas/ButtonStop", "OnClick");
		EngineHost.SendApplicationPause(true);
		Assert.Equal(1f, Time.timeScale);	// fading in
		StartRound(click: false);
		var canvas = Get<ButtonStop>("Canvas/ButtonStop").goCanvasStop;
		double next = game.nextAttackTime;

		string s = Run(() => Click("Canvas/ButtonStop", "OnClick"));
		Assert.Equal(0f, Time.timeScale);
		Assert.True(ButtonStop.isPaused);
		Assert.True(canvas.activeSelf);
		Assert.Contains("[ad] show MediumRectangle at Center", s);
		s = Run(() => { Tap(); Tap(); Tap(); Frames(600); });
		Assert.Equal(next, game.nextAttackTime);
		Assert.DoesNotContain("Attack!!", s);
		Assert.DoesNotContain("se08", s);
		s = Run(() => Click("Canvas/ButtonStop", "OnClick"));
		Assert.Equal(1f, Time.timeScale);
		Assert.False(ButtonStop.isPaused);
		Assert.False(canvas.activeSelf);
		Assert.Contains("[ad] hide MediumRectangle at Center", s);
		s = Run(() => Tap());
		Assert.DoesNotContain("se08", s);	// the paused taps did not count

		Click("Canvas/ButtonStop", "OnClickPause");
		Click("Canvas/ButtonStop", "OnClickPause");
		Assert.Equal(0f, Time.timeScale);
		Assert.True(canvas.activeSelf);
		Click("Canvas/ButtonStop", "OnClickRestart");
		Assert.Equal(1f, Time.timeScale);
		Assert.False(canvas.activeSelf);

		s = Run(() => Click("Canvas/ButtonStop", "Pause"));
		Assert.Equal(0f, Time.timeScale);
		Assert.True(ButtonStop.isPaused);
		Assert.False(canvas.activeSelf);
		Assert.DoesNotContain("[ad]", s);
		Click("Canvas/ButtonStop", "OnClick");
		Assert.Equal(1f, Time.timeScale);

		s = Run(() => EngineHost.SendApplicationPause(true));
		Assert.Equal(0f, Time.timeScale);
		Assert.True(canvas.activeSelf);
		Assert.Contains("[ad] show MediumRectangle at Center", s);
		EngineHost.SendApplicationPause(false);
		Assert.Equal(0f, Time.timeScale);
	}

	// The pause screen's Retry and Title (their button events call GameMainController's
	// RetryGameScreen and ReturnTitleScreen) leave with time running again (ignored during a fade); a
	// retry is a fresh round with the other manual image. Pressed just after the fourth hit, Title
	// stands over the round's own change to game_result. (The result and collection screens'
	// ButtonRetryScript and ButtonTitleScript are pressed in the scene change test.)
	[Fact]
	public void LeavingARoundRestoresTime()
	{
		StartRound();
		Attack(true);
		Click("Canvas/ButtonStop", "OnClick");
		Click("GameMain", "RetryGameScreen");
		Click("GameMain", "ReturnTitleScreen");	// fading out: ignored
		WaitScene("game_main");
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal("0", Get<Text>("Canvas/ScoreText").text);
		Assert.Equal(new Vector2(480, 800), Get<GameMainController>("GameMain").goGaomeStartImage.GetComponent<Image>().size);	// GameManualImage02
		Tap(); Frames(31);
		Click("Canvas/ButtonStop", "OnClick");
		Click("GameMain", "ReturnTitleScreen");
		Click("GameMain", "RetryGameScreen");	// ignored
		WaitScene("game_title");
		Assert.Equal(1f, Time.timeScale);

		StartRound();
		for (int i = 0; i < 4; i++) Attack(false);
		Click("Canvas/ButtonStop", "OnClick");
		string s = Run(() => { Click("GameMain", "ReturnTitleScreen"); WaitScene("game_title"); Frames(120); });
		Assert.Equal(("game_title", 1f), (EngineHost.activeScene, Time.timeScale));
		Assert.Contains("[ad] hide MediumRectangle at Center", s);
	}

	// The arm's impact hooks play se06 (phase 0), se07 (other phases) or se16 (charged) and dip
	// the pan 0.1 for two frames; the body's change clips play se04, se05 and se15. The manual holds
	// the controller here, so the animators are driven directly.
	[Fact]
	public void AnimationHooksPlaySoundsAndDipThePan()
	{
		StartRound(dismiss: false);
		var arm = Get<Animator>(ArmPath);
		var pan = Find("GameMain/FryPan/ButtonFrypanPush").transform;
		float y = pan.position.y;
		foreach (var (trigger, mode, sound) in new[] { ("OkanAttackTrigger", 0, "se06"), ("OkanAttackSlowTrigger", 1, "se07"), ("OkanAttackTameTrigger", 0, "se16") }) {
			ude.OkanAttackMode = mode;
			arm.SetTrigger(trigger);
			string s = Run(() => { while (!ude.OkanAttackFlag) EngineHost.Frame(); });
			Assert.EndsWith("[sound] " + sound + " volume 1.00\n", s.Replace("\r", ""));
			Assert.Equal(y, pan.position.y);
			EngineHost.Frame();
			Assert.Equal(y - 0.1f, pan.position.y);
			EngineHost.Frame();
			Assert.Equal(y - 0.1f, pan.position.y);
			EngineHost.Frame();
			Assert.Equal(y, pan.position.y);
			Frames(60);
		}
		var body = Get<Animator>("GameMain/Okan");
		foreach (var (trigger, sound) in new[] { ("OkanSuperChangeTrigger", "se04"), ("OkanSuperChangeReverseTrigger", "se05"), ("OkanSuperChangeSecondTrigger", "se15") }) {
			body.SetTrigger(trigger);
			Assert.Equal("[sound] " + sound + " volume 1.00", Run(() => EngineHost.Frame()).Trim());
		}
	}

	// The shell shows kara_hibi<N> for N hits (here three taps each) and holds that pose.
	[Fact]
	public void CrackPoseFollowsTheHitCount()
	{
		StartRound();
		var kara = Get<SpriteRenderer>("GameMain/TamagoAll/Kara");
		Assert.Equal("kara_hibi0", kara.sprite.name);
		for (int n = 1; n <= 4; n++) {
			Tap(); Tap(); Tap();
			Assert.Equal("kara_hibi" + n, kara.sprite.name);
			Frames(10);
			Assert.Equal("kara_hibi" + n, kara.sprite.name);
		}
	}
}
