/*
 * Builds the dish gallery: background, best score, then one icon per dish entry, cloned from a
 * template into the scroll content, and finally the banner. Tapping an unlocked icon calls
 * ActiveEggDishInfo, which fills the detail panel with the dish's big image, name and text and
 * sets the animator integer "On" to 1; CloseEggEidhInfo sets it back to 0. Icons of locked dishes
 * keep the template sprite.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

public class GameCollectionControllerScript : MonoBehaviour {
    /// <summary>
    /// 背景
    /// </summary>
    [SerializeField]
    public GameObject goBackImage;
    /// <summary>
    /// 最高スコア
    /// </summary>
    [SerializeField]
    public GameObject goBestScoreNum;
    /// <summary>
    /// アイコン生成
    /// </summary>
    [SerializeField]
    public GameObject goEggDishIcon;
    /// <summary>
    /// アイコン格納先
    /// </summary>
    [SerializeField]
    public GameObject goScrollContent;

    /// <summary>
    /// 卵情報キャンバス
    /// </summary>
    [SerializeField]
    public GameObject goEggInfoCanvas;
    /// <summary>
    /// 卵画像
    /// </summary>
    [SerializeField]
    public GameObject goEggInfoEggImage;
    /// <summary>
    /// 料理名表示
    /// </summary>
    [SerializeField]
    public GameObject goEggInfoName;
    /// <summary>
    /// 料理説明文表示フィールド
    /// </summary>
    [SerializeField]
    public GameObject goEggInfoInfo;

    // Use this for initialization
    void Start () {

        // 背景画像のセット
        this.goBackImage.GetComponent<Image>().sprite = BelraLor_GSystem.createResourceSprite("bg_collection.png", 1);
        // Resizes the Image to the new sprite so the rectangle matches it.
        this.goBackImage.GetComponent<Image>().SetNativeSize();

        // スコアのセット
        this.goBestScoreNum.GetComponent<Text>().text = GameDataManager.gdMaxScore.ToString();

        // 卵アイコンの生成
        List<EggDishData> eggDataList = EggDishDataSet001.eggData;

        // Icons are created in list order, so each icon's dishNo is its index in eggData, the same
        // index ActiveEggDishInfo uses.
        for(int i = 0; i < eggDataList.Count; i++)
        {
            this.addEggIconToScrollView(i);
        }

        AdMobManager.Instance.showBannerView();
	}
	
	/// <summary>
    /// 右上の閉じるボタン攻略表示キャンバスの下から収納
    /// </summary>
    public void CloseEggEidhInfo()
    {
        Animator eggInfoCanvasAnimator = this.goEggInfoCanvas.GetComponent<Animator>();
        // Without an Animator on the panel, closing does nothing.
        if(eggInfoCanvasAnimator != null) eggInfoCanvasAnimator.SetInteger("On", 0);
    }

    /// <summary>
    /// 各攻略アイコンのタップで攻略情報画面を上から表示
    /// </summary>
    /// <param name="no"></param>
    public void ActiveEggDishInfo(int no)
    {
        // 画像,名前,料理説明
        this.goEggInfoEggImage.GetComponent<Image>().sprite = EggDishDataSet001.getBigEggImageSprite(no);
        this.goEggInfoEggImage.GetComponent<Image>().SetNativeSize();
        // no indexes eggData directly, so it must be a valid entry index.
        this.goEggInfoName.GetComponent<Text>().text = EggDishDataSet001.eggData[no].Name;
        this.goEggInfoInfo.GetComponent<Text>().text = EggDishDataSet001.eggData[no].Info;

        Animator eggInfoCanvasAnimator = this.goEggInfoCanvas.GetComponent<Animator>();
        if (eggInfoCanvasAnimator != null) eggInfoCanvasAnimator.SetInteger("On", 1);

    }

    /// <summary>
    /// ボタンSEの再生
    /// </summary>
    public void PlayButtonSE(){
        SingletonMonoBehaviour<BelraLor_Audio>.Instance.PlaySE("se01");
    }

    // Update is called once per frame

    /// <summary>
    /// update
    /// </summary>
	void Update () {
	}

    /// <summary>
    /// ScrollViewにアイコンを登録
    /// </summary>
    /// <param name="no">設定する卵料理No.</param>
    private void addEggIconToScrollView(int no)
    {
        // The clone is parented under the scroll content so the scroll view lays it out.
        GameObject eggIconClone = Instantiate(goEggDishIcon, goScrollContent.transform);

        bool getFlag = GameDataManager.Instance.checkEggGetFlag(no);
        eggIconClone.GetComponent<EggDishIconScript>().dishNo = no;
        eggIconClone.GetComponent<EggDishIconScript>().getFlag = getFlag;

        // Locked dishes keep the template sprite and a false getFlag, so EggDishIconScript ignores
        // taps on them.
        if (getFlag)
        {
            eggIconClone.GetComponent<Image>().sprite = EggDishDataSet001.getSmallEggImageSprite(no);
            eggIconClone.GetComponent<Image>().SetNativeSize();
        }

        // Clones are activated explicitly, so the template object itself can stay inactive.
        eggIconClone.SetActive(true);
    }
} // class
