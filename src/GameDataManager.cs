/*
 * Holds the current and best score in static fields and the per-dish taken flags in an array,
 * loading the best score and flags from PlayerPrefs in Awake and writing them back only in Save.
 * SetGameScore raises the best score in memory only, so a new best is lost unless Save follows.
 * Start restores the saved volumes.
 */
using UnityEngine;

/// <summary>
/// スコアと取得した卵料理、音量の保存と読み込み
/// </summary>
public class GameDataManager : SingletonMonoBehaviour<GameDataManager> {

	/// <summary>
	/// 表示するスコアの上限
	/// </summary>
	public const int DEF_SCORE_MAX = 9999;

	public static int	gdNowScore = 0;
	public static int	gdMaxScore = 0;
	public static bool	gdMaxScoreUpdateFlag = false;

	/// <summary>
	/// 卵料理の取得フラグ
	/// </summary>
	private bool[]	eggGetFlag;

	public void Awake ()
	{
		if (this != Instance) {
			Destroy(this);
			return;
		}
		// セーブデータの読み込み
		gdMaxScore = PlayerPrefs.GetInt("MaxScore", 0);
		// The array length is fixed by eggData.Count at load, so every id given to checkEggGetFlag
		// or onEggGetFlag must be below it; a missing key reads as 0, meaning not taken.
		eggGetFlag = new bool[EggDishDataSet001.eggData.Count];
		for (int i = 0; i < eggGetFlag.Length; i++) {
			eggGetFlag[i] = PlayerPrefs.GetInt("EggGetFlag" + i, 0) != 0;
		}
	}

	// BelraLor_Audio.AwakeのInitDataの後に音量を戻す
	void Start ()
	{
		BelraLor_Audio.Instance.SetBGMVolume(PlayerPrefs.GetInt("BgmVolume", 100));
		BelraLor_Audio.Instance.SetSEVolume(PlayerPrefs.GetInt("SeVolume", 100));
	}

	/// <summary>
	/// 今回のスコアをセットし、最高スコアを超えていれば更新する
	/// </summary>
	public void SetGameScore (int score)
	{
		// Example: 12345 becomes 9999. A score equal to the best sets the flag to false.
		if (score > DEF_SCORE_MAX) {
			score = DEF_SCORE_MAX;
		}
		gdNowScore = score;
		if (gdNowScore > gdMaxScore) {
			gdMaxScore = gdNowScore;
			gdMaxScoreUpdateFlag = true;
		} else {
			gdMaxScoreUpdateFlag = false;
		}
	}

	public bool checkEggGetFlag (int id)
	{
		return eggGetFlag[id];
	}

	public void onEggGetFlag (int id)
	{
		eggGetFlag[id] = true;
	}

	/// <summary>
	/// 最高スコアと取得フラグをセーブする
	/// </summary>
	public void Save ()
	{
		PlayerPrefs.SetInt("MaxScore", gdMaxScore);
		for (int i = 0; i < eggGetFlag.Length; i++) {
			PlayerPrefs.SetInt("EggGetFlag" + i, eggGetFlag[i] ? 1 : 0);
		}
		PlayerPrefs.Save();
	}
}
