/*
 * Drives the result screen. On Start it shows the score, shows or hides the new-record sprite,
 * picks the dish for the score, unlocks it and shows the star badge if it was new, saves once if
 * either the record or the unlock changed, and shows the banner. Share arms a three-step state
 * machine that Update advances one step per frame: hide the banner and capture a screenshot, then
 * hand the score text and optionally the screenshot path to ShareControl, then show the banner
 * again and stop.
 */
using UnityEngine;
using UnityEngine.UI;
using SocialConnector;

public class GameResultScript : MonoBehaviour
{
    private GameObject goScore;
    public GameObject goStarBadge;
    public GameObject goBackImage;
    public GameObject goTextEggDishName;
    public GameObject goShareControl;

    private int shareType = 0;
    private bool shareFlag = false;
    private int shareState = 0;

    // Use this for initialization
    void Start()
    {
        // Time.timeScale persists across scene loads, so it is reset here to let time run normally
        // on this screen.
        Time.timeScale = 1f;
        // シーン開始時にScoreTextを探して、紐づけておく
        goScore = GameObject.Find("Canvas/ScoreText");

        // スコアの描写
        goScore.GetComponent<Text>().text = GameDataManager.gdNowScore + string.Empty;

		// スコア更新があれば、表示する
		bool isNeedToSave = false;
		// Both the record and the unlock mark the data dirty, so Save runs at most once even when
		// both change.
		if (GameDataManager.gdMaxScoreUpdateFlag)
        {
            GameObject.Find("NewRecord").GetComponent<SpriteRenderer>().enabled = true;
			isNeedToSave = true;
        }
        else
        {
            GameObject.Find("NewRecord").GetComponent<SpriteRenderer>().enabled = false;
        }

        // 食べ物を描写する
        EggDishData eggDishData = EggDishDataSet001.getDataFromScore(GameDataManager.gdNowScore);
        GameObject foodImage = GameObject.Find("foodImage");
        foodImage.GetComponent<SpriteRenderer>().sprite = EggDishDataSet001.getBigEggSprite(eggDishData.ID);
        // The badge and the unlock happen only the first time this dish is earned.
        if (!GameDataManager.Instance.checkEggGetFlag(eggDishData.ID))
        {
            this.goStarBadge.SetActive(true);
            GameDataManager.Instance.onEggGetFlag(eggDishData.ID);
			isNeedToSave = true;
        }

		if (isNeedToSave)
		{ GameDataManager.Instance.Save(); }

        this.goTextEggDishName.GetComponent<Text>().text = eggDishData.Name;

        this.goBackImage.GetComponent<Image>().sprite = BelraLor_GSystem.createResourceSprite("backImageResult.png", 1);
        this.goBackImage.GetComponent<Image>().SetNativeSize();

        AdMobManager.Instance.showBannerView();
    }

    /// <summary>
    /// ポップアップSEの再生
    /// </summary>
    public void PlayButtonSE()
    {
        SingletonMonoBehaviour<BelraLor_Audio>.Instance.PlaySE("se01");
    }

    /// <summary>
    /// シェアボタン
    /// </summary>
    /// <param name="type">0:タイトルのみ、1:画像付き</param>
    public void Share(int type)
    {
        // Resetting shareState makes every tap restart the sequence from the capture step.
        this.shareType = type;
        this.shareFlag = true;
        this.shareState = 0;
    }

    // Update is called once per frame
    void Update()
    {
        if (this.shareFlag) {
            if (this.ShareProc()) {
                this.shareFlag = false;
            }
        }
    }

    /// <summary>
    /// シェア
    /// </summary>
    public bool ShareProc() {
        // Without a ShareControl, sharing ends at once and the banner is left as it is.
        if(this.goShareControl == null) return true;

        // The share call runs one frame after the capture, and the banner stays hidden from before
        // the capture until the final step.
        if(this.shareState == 0) {
            AdMobManager.Instance.hideBannerView();

            this.goShareControl.GetComponent<ShareControl>().CaptureScreenshot();
            this.shareState++;

            return false;
        } else if(this.shareState == 1) {
            if(this.shareType == 0) {
                this.goShareControl.GetComponent<ShareControl>().Share(GameDataManager.gdNowScore + "回成功！", null);
            } else {
                // Any type other than 0 also passes the screenshot file path under
                // persistentDataPath.
                this.goShareControl.GetComponent<ShareControl>().Share(GameDataManager.gdNowScore + "回成功！", Application.persistentDataPath + "/tamagolastss.png");
            }

            this.shareState++;

            return false;
        } else {
            AdMobManager.Instance.showBannerView();

            return true;
        }
    }

}
