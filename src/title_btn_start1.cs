/*
 * Handles the title buttons: Start and Collection load the game_main and game_collection scenes
 * through SceneChangeManager, and each is ignored while a fade is in progress.
 */
using UnityEngine;

public class title_btn_start1 : MonoBehaviour {

	/// <summary>
	/// Per-instance count of Start runs and start-button clicks, used only in log output.
	/// </summary>
	int	counter = 0;
	
	private GameObject	goOptionClose;
	private GameObject	goOptionWindow;
	
	private GameObject	goTitlebg;
	Sprite spTitlebg;
	
	/// <summary>
	/// Static, so only the first instance in an application run registers with GameManager; Start
	/// on any later instance returns at once.
	/// </summary>
	private static bool	createFlag = false;
	
	// Use this for initialization
	void Start ()
	{
		if(createFlag == true)	{
			return;
		}
		createFlag = true;

		Debug.Log("title_btn_start1:Start" + counter);
		counter++;
		
		// ゲーム実行中は使われないボタンをリストに追加
		SingletonMonoBehaviour<GameManager>.Instance.AddUiObjectList(this.gameObject);
		
		// Looks up the option window's backBlack child by hierarchy path; Find returns null if
		// that object is absent or inactive.
		goOptionClose = GameObject.Find ("OptionWindowObject/backBlack");
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
	
	//ボタンオブジェクトタッチ
	public void OnClickButtonStart ()
	{
		if (SceneChangeManager.Instance.isFade ()) {
			return;
		}
		Debug.Log("Button Click: " + counter);
		counter++;
		SceneChangeManager.Instance.changeScene ("game_main", -1);	//fade infoはdefaultで実行する
	}
	//Collectionボタンオブジェクトタッチ
	public void OnClickButtonCollection ()
	{
		if (SceneChangeManager.Instance.isFade ()) {
			return;
		}
		SceneChangeManager.Instance.changeScene ("game_collection", -1);	//fade infoはdefaultで実行する
	}
	
	//データデリートボタンオブジェクトタッチ
	public void OnClickButtonDataDelete ()
	{
	}
	//他オブジェクトよりサイズ変更（メッセージ枠のみ）
	private void otherObjectControl()
	{
		//ダイアログパネルオブジェクトをキャスト
		GameObject goTitleBoard = GameObject.Find("title_ui_set_4");
		//オブジェクトの座標を変更
		float posX = goTitleBoard.transform.position.x;
		posX++;
		Vector3 posTitleBoard = goTitleBoard.transform.position;
		posTitleBoard.Set (posX, goTitleBoard.transform.position.y, goTitleBoard.transform.position.z);
	}
	
	// test method
	private void saveloadtest()
	{
		// Reads score with 0 as the default, adds one and writes it back, so each call raises the
		// stored value by one.
		int scoreValue = PlayerPrefs.GetInt("score", 0);
		scoreValue++;
		PlayerPrefs.SetInt("score", scoreValue);
		
		Debug.Log ("saveload test: " + scoreValue);
	}
	
	
	//ＵＳＥＲコマンド　セーブ情報を書き込む
	public void UserSave( )
	{
		// データの保存
		// スコアは当面100で固定します。
		int		saveScore = 100;
		
		// PlayerPrefsを使用し、データを保存
		PlayerPrefs.SetInt("score", saveScore);
	}
	
	//ＵＳＥＲコマンド　セーブ情報を読み込む
	public void UserLoad( )
	{
		// データのロード
		// PlayerPrefsを使用し、データをロード
		int		saveScore = PlayerPrefs.GetInt("score", 0);
	}
}
