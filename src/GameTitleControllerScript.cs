/*
 * Drives the title scene. At start it swaps in a background decoded from raw bytes and hides ads.
 * Each frame it shows the gold or normal egg by best score, shows the banner on the third frame
 * and runs the opening sequence: wait three seconds, animate the start canvas, start BGM. The
 * option and quit windows open and close through an Animator integer "On". Neither opens during a
 * scene fade.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

public class GameTitleControllerScript : MonoBehaviour {

	public GameObject	goOptionCanvas;
	public GameObject	goAppQuitCanvas;
	public GameObject	goAppStartCanvas;
	private DateTime	startTime;
	/// <summary>
	/// Static, so it keeps its value across reloads of this scene; the sequence starts from 0 only
	/// once per application run.
	/// </summary>
	private static int	gameLogoState = 0;
	//option用
	public GameObject	goOptionSliderBGM;
	public GameObject	goOptionSliderSE;
	//loading用
	public GameObject	goGameLoadingImage;
	
	public GameObject	goTamagoNormal;
	public GameObject	goTamagoGold;
	public GameObject	goTamagoWaku;
	
	public void	ClickTamago()
	{
		goTamagoWaku.GetComponent<Animator>().SetTrigger("Click");
	}
	

	private bool	updateInitedFlag = false;
	/// <summary>
	/// Counts Update calls up to a cap of 10, so the banner is shown exactly once, on the third
	/// frame.
	/// </summary>
	private int		bannerShowCount = 0;
	
	// Use this for initialization
	void Start () {
		
		//------------------------------------------------------------------------
		// back groundをnew
		GameObject	goTitleBackGround = GameObject.Find ("GameTitleController/title_bg_new");
		Sprite	imgTitleBg = goTitleBackGround.GetComponent<SpriteRenderer>().sprite;
		
		// The image is stored as a TextAsset and decoded at runtime; the 2x2 texture is a
		// placeholder that LoadImage resizes to the image's real size.
		byte[] bytes	= (Resources.Load("title_bg_new") as TextAsset).bytes;
		Texture2D	texImageTitleNew = new Texture2D(2, 2);
		texImageTitleNew.LoadImage(bytes);
		goTitleBackGround.GetComponent<SpriteRenderer>().sprite = Sprite.Create(texImageTitleNew,
		                                                       new Rect(0,0,texImageTitleNew.width,texImageTitleNew.height), new Vector2(0.5f, 0.5f));

		// Assets/Resource/Resources/GameLoadingImage.png
		goGameLoadingImage.GetComponent<Image>().sprite = BelraLor_GSystem.createResourceSprite("GameLoadingImage", 1);
		goGameLoadingImage.GetComponent<Image>().SetNativeSize();
		AdMobManager.Instance.hideBannerAndRectangle();
	}
	
	// Update is called once per frame
	void Update () {
		if (!updateInitedFlag) {
			//execute
			updateInitedFlag = true;
			// 1000 matches the top dish threshold in EggDishDataSet001.
			if (GameDataManager.gdMaxScore >= 1000) {
				goTamagoNormal.SetActive(false);
				goTamagoGold.SetActive(true);
			} else {
				goTamagoNormal.SetActive(true);
				goTamagoGold.SetActive(false);
			}
		}
		bannerShowCount += 1;
		if (bannerShowCount == 3) {
			AdMobManager.Instance.showBannerView();
		}
		if (bannerShowCount >= 10) {
			bannerShowCount = 10;	//intの最大値を超えないように抑制
		}

		if (Input.GetKeyDown (KeyCode.Escape))
		{
			OpenAppQuitCanvas();
		}

		// Frame one records startTime, frame two only advances the state to 2, and after that the
		// start canvas branch runs while the canvas is active.
		if (gameLogoState == 0)
		{
			gameLogoState = 1;
			startTime = DateTime.Now;
		}else if(gameLogoState == 1){
			gameLogoState = 2;	//待期
		}else
		if (goAppStartCanvas.activeSelf)
		{
			if (gameLogoState == 3)
			{
				goAppStartCanvas.SetActive(false);
			}
			//秒数の取得
			if ((DateTime.Now.Ticks - startTime.Ticks)/ 10000000.0 > 3)
			{
				// Checks the Animator's own value so the animation trigger and the BGM start
				// happen once, not every frame.
				if (goAppStartCanvas.GetComponent<Animator>().GetInteger("On") == 0)
				{
					goAppStartCanvas.GetComponent<Animator>().SetInteger("On", 1);
					// BGM再生
					SingletonMonoBehaviour<BelraLor_Audio>.Instance.PlayBGM( "bgm01" , 0);
				}
				// Once the Canvas component has been disabled, the start canvas object is
				// deactivated and the state is set to 3.
				if (goAppStartCanvas.GetComponent<Canvas>().enabled == false)
				{
					goAppStartCanvas.SetActive(false);
					gameLogoState = 3;	//traize終了
				}
			}
		}else{
			//titleUI(title object) over
		}
	}
	
	//option window open
	public void OpenOptionCanvas ()	{
		if (isSceneFading ()) {
			return;
		}
		Animator animOpt = goOptionCanvas.GetComponent<Animator>();
		if (animOpt != null)
		{
			animOpt.SetInteger("On", 1);
			// Audio volumes are kept as 0 to 100 and sliders as 0 to 1, so a bgmVolume of 80 sets
			// the slider to 0.8.
			goOptionSliderBGM.GetComponent<Slider>().value = SingletonMonoBehaviour<BelraLor_Audio>.Instance.bgmVolume/100f;
			goOptionSliderSE.GetComponent<Slider>().value = SingletonMonoBehaviour<BelraLor_Audio>.Instance.soundVolume/100f;
		}
	}
	/// <summary>
	/// OptionsのスライダーのイベントトリガーのClickから呼ばれる
	/// Optionのスライダーに値が変更していればリアルタイムに音量を変更する
	/// </summary>
	public void	SetBGMVolume()
	{
		// The int cast truncates, so a slider value of 0.555 becomes volume 55.
		SingletonMonoBehaviour<BelraLor_Audio>.Instance.SetBGMVolume((int)(goOptionSliderBGM.GetComponent<Slider>().value * 100));
	}
	/// <summary>
	/// OptionsのスライダーのイベントトリガーのClickから呼ばれる
	/// Optionのスライダーに値が変更していればリアルタイムに音量を変更する
	/// </summary>
	public void	SetSEVolume()
	{
		SingletonMonoBehaviour<BelraLor_Audio>.Instance.SetSEVolume((int)(goOptionSliderSE.GetComponent<Slider>().value * 100));
	}

	//option window close
	public void CloseOptionCanvas ()
	{
		Animator animOpt = goOptionCanvas.GetComponent<Animator>();
		if (animOpt != null)
		{
			animOpt.SetInteger("On", 0);
			//OPTION閉じた時の値を取りしてSingletonMonoBehaviour<BelraLor_Audio>.Instance.SetBGMVolumeとSingletonMonoBehaviour<BelraLor_Audio>.Instance.SetSEVolume
			SingletonMonoBehaviour<BelraLor_Audio>.Instance.SetBGMVolume((int)(goOptionSliderBGM.GetComponent<Slider>().value * 100));
			SingletonMonoBehaviour<BelraLor_Audio>.Instance.SetSEVolume((int)(goOptionSliderSE.GetComponent<Slider>().value*100));
			//値をのセーブをする
			PlayerPrefs.SetInt("BgmVolume", SingletonMonoBehaviour<BelraLor_Audio>.Instance.bgmVolume);
			PlayerPrefs.SetInt("SeVolume", SingletonMonoBehaviour<BelraLor_Audio>.Instance.soundVolume);
			PlayerPrefs.Save();
		}
	}
	
	/// app close用Window
	public void OpenAppQuitCanvas ()
	{
		if (isSceneFading ()) {
			return;
		}
		Animator animQuit = goAppQuitCanvas.GetComponent<Animator>();
		if (animQuit != null)
		{
			animQuit.SetInteger("On", 1);
			// The rectangle ad is shown with the quit window and hidden again by
			// CloseAppQuitCanvas.
			AdMobManager.Instance.showRectangleView();
		}
	}
	
	/// <summary>
	///広告非表示
	/// </summary>
	public void CloseAppQuitCanvas ()
	{
		Animator animQuit = goAppQuitCanvas.GetComponent<Animator>();
		if (animQuit != null)
		{
			animQuit.SetInteger("On", 0);
			AdMobManager.Instance.hideRectangleView();
		}
	}
	public void CloseApp ()
	{
		Application.Quit();
	}
	
	/// <summary>
	/// isSceneFading
	/// </summary>
	private bool	isSceneFading()
	{
		if (SceneChangeManager.Instance.isFade ()) {	// scene fading中
			return true;
		}else{
			return false;
		}
	}
	
	/// <summary>
	/// ボタン音を鳴らす
	/// </summary>
	public void	PlayButtonSE()
	{
		SingletonMonoBehaviour<BelraLor_Audio>.Instance.PlaySE( "se01" ); 
	}
}
