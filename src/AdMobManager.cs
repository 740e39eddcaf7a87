using UnityEngine;
using GoogleMobileAds.Api;
 
/// <summary>
/// AdMobのバナー表示するcomponent
/// </summary>
public class AdMobManager : MonoBehaviour
{
	public	delegate void CallBack();
	
	private static	AdMobManager instance;
	/// <summary>
	/// バナー広告ID
	/// </summary>
	public string Android_Banner;
	public string Android_Rectangle;
	/// <summary>
	/// インタースティシャル（全画面）広告ID
	/// </summary>
	public string Android_Interstitial;
 
	public string ios_Banner;
	public string ios_Rectangle;
	public string ios_Interstitial;
 
	/// <summary>
	/// バナー広告
	/// </summary>
	private BannerView bannerView;
	private BannerView rectangleView;
	/// <summary>
	/// インタースティシャル（全画面）広告
	/// </summary>
	private InterstitialAd interstitial;
	/// <summary>
	/// 広告リクエスト
	/// </summary>
	private AdRequest request;
	/// <summary>
	/// コールバック用
	/// </summary>
	private CallBack callback;
	
	public static AdMobManager Instance {
		get	{
			if (instance == null)	{
				instance = (AdMobManager)FindObjectOfType (typeof(AdMobManager));
				if (instance == null) {
					Debug.LogError(typeof(AdMobManager) + "is nothing");
				}
			}
			
			return instance;
		}
	}
	public void Awake ()
	{
		if (this != Instance) {
			Destroy(this);
			return;
		}
	}

	// Use this for initialization
	void Start()
	{
		// 広告表示
		this.bannerView = null;
		this.rectangleView = null;
		this.interstitial = null;
		RequestBanner();
		RequestRectangle();
	}
	
	// Update is called once per frame
	void Update()
	{
	}
 
	/// <summary>
	/// バナー広告リクエスト
	/// </summary>
	public void RequestBanner()
	{
		#if UNITY_EDITOR
		string adUnitId = "ca-app-pub-3940256099942544/6300978111";	//test
		#elif UNITY_ANDROID
		string adUnitId = "ca-app-pub-3940256099942544/6300978111";		//test
		adUnitId = Android_Banner;
		#elif UNITY_IPHONE
		string adUnitId = "ca-app-pub-3940256099942544/2934735716";		//test
		adUnitId = ios_Banner;
		#else
		string adUnitId = "unexpected_platform";
		#endif
 
		// すでに広告を読み込んでいたら、破棄する。
		if(this.bannerView != null){
			this.bannerView.Destroy();
			this.bannerView = null;
		}
 
		// バナーのサイズと表示位置
		this.bannerView = new BannerView(adUnitId, AdSize.SmartBanner , AdPosition.Top);
		
		// リクエストを生成
		AdRequest request = new AdRequest.Builder()
			.AddTestDevice(AdRequest.TestDeviceSimulator)
			.Build();
 
		// 広告の読み込み
		this.bannerView.LoadAd(request);
		this.bannerView.Hide();
	}

	public void	showBannerView()
	{
		if (bannerView != null)
			this.bannerView.Show();
	}
	public void	hideBannerView()
	{
		if (bannerView != null)
			this.bannerView.Hide();
	}
	/// <summary>
	/// rectangle広告リクエスト
	/// </summary>
	public void RequestRectangle()
	{
		#if UNITY_EDITOR
		string adUnitId = "ca-app-pub-3940256099942544/6300978111";	//test
		#elif UNITY_ANDROID
		string adUnitId = "ca-app-pub-3940256099942544/6300978111";		//test
		adUnitId = Android_Rectangle;
		#elif UNITY_IPHONE
		string adUnitId = "ca-app-pub-3940256099942544/2934735716";		//test
		adUnitId = ios_Rectangle;
		#else
		string adUnitId = "unexpected_platform";
		#endif
 
		// すでに広告を読み込んでいたら、破棄する。
		if(this.rectangleView != null){
			this.rectangleView.Destroy();
			this.rectangleView = null;
		}
 
		// Rectangleのサイズと表示位置
		this.rectangleView = new BannerView(adUnitId, AdSize.MediumRectangle, AdPosition.Center);
		
		// リクエストを生成
		AdRequest request = new AdRequest.Builder()
			.AddTestDevice(AdRequest.TestDeviceSimulator)
			.Build();
 
		// 広告の読み込み
		this.rectangleView.LoadAd(request);
		this.rectangleView.Hide();
	}
	
	public void	showRectangleView()
	{
		if (rectangleView != null)
			this.rectangleView.Show();
	}
	public void	hideRectangleView()
	{
		if (rectangleView != null)
			this.rectangleView.Hide();
	}
	
	public void	hideBannerAndRectangle()
	{
		hideBannerView();
		hideRectangleView();
	}
	
	/// <summary>
	/// 全画面広告リクエスト
	/// </summary>
	public void RequestInterstitial()
	{
		#if UNITY_EDITOR
		string adUnitId = "ca-app-pub-3940256099942544/1033173712";		//test
		#elif UNITY_ANDROID
		string adUnitId = "ca-app-pub-3940256099942544/1033173712";		//test
		adUnitId = Android_Interstitial;
		#elif UNITY_IPHONE
		string adUnitId = "ca-app-pub-3940256099942544/4411468910";		//test
		adUnitId = ios_Interstitial;
		#else
		string adUnitId = "unexpected_platform";
		#endif
 
		//ロードした広告が残っていたら、破棄する。
		if (this.interstitial != null)
		{
			this.interstitial.Destroy();
		}
 
		this.interstitial = new InterstitialAd(adUnitId);
 
		// 全画面広告の閉じるボタンを押したら、広告を破棄して再度読み込む。
		// ユーザーに次の広告を表示するため事前にロードしておく。
		// 表示時に渡されたコールバックは閉じた後に呼ぶ。
		this.interstitial.OnAdClosed += (object sender, System.EventArgs args) =>
		{
			this.interstitial.Destroy();
			this.RequestInterstitial();
			if (this.callback != null)
			{
				this.callback();
			}
		};
 
		// リクエストを生成
		this.request = new AdRequest.Builder()
			.AddTestDevice(AdRequest.TestDeviceSimulator)
			.Build();
 
		// 広告の読み込み
		this.interstitial.LoadAd(this.request);
	}
 
	/// <summary>
	/// 全画面広告を表示す
	/// </summary>
	/// <param name="cb">コールバックメソッド</param>
	public static void DisplayInterstitial(CallBack cb = null)
	{
		instance.displayInterstitial(cb);
	}
 
	/// <summary>
	/// 全画面広告を表示す
	/// </summary>
	/// <param name="cb">コールバックメソッド</param>
	private void displayInterstitial(CallBack cb = null)
	{
		this.callback = cb;
 
		if (this.interstitial != null && this.interstitial.IsLoaded())
		{
			this.interstitial.Show();
		}
		else
		{
			if (this.callback != null)
			{
				this.callback();
			}
		}
	}
 
}
