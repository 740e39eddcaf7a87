/*
 * Runs a two-phase fade from Update. changeScene arms it. Alpha then rises from 0 to 1 over the
 * interval, the scene load is requested, and alpha falls back to 0 over the same interval. OnGUI
 * paints a full-screen rectangle in the chosen colour at that alpha.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// フェード付きのシーン切り替え
/// 時間はTime.timeScaleの影響を受けないunscaledDeltaTimeで数える
/// </summary>
public class SceneChangeManager : SingletonMonoBehaviour<SceneChangeManager> {

	/// <summary>
	/// フェードアウト、フェードインそれぞれの標準時間(秒)
	/// </summary>
	private const float DEF_INTERVAL = 0.5f;

	private bool	fadeFlag = false;
	private bool	fadeOutFlag = false;
	private float	fadeAlpha = 0.0f;
	private float	fadeTime = 0.0f;
	private float	fadeInterval = DEF_INTERVAL;
	private Color	fadeColor = Color.black;
	private string	nextSceneName;

	public void Awake ()
	{
		if (this != Instance) {
			Destroy(this);
			return;
		}
	}

	/// <summary>
	/// フェード中ならtrue
	/// </summary>
	public bool isFade ()
	{
		return fadeFlag;
	}

	/// <summary>
	/// 黒でフェードしてシーンを切り替える interval 0以下は標準時間
	/// フェード中は先に始まった切り替えを優先し、何もしない
	/// </summary>
	public void changeScene (string sceneName, float interval)
	{
		changeScene(sceneName, interval, Color.black);
	}

	public void changeScene (string sceneName, float interval, Color color)
	{
		// A call made during either phase, including the fade-in after the load, is dropped;
		// callers can check isFade first.
		if (fadeFlag) {
			return;
		}
		if (interval <= 0) {
			interval = DEF_INTERVAL;
		}
		nextSceneName = sceneName;
		fadeInterval = interval;
		fadeColor = color;
		fadeTime = 0.0f;
		fadeAlpha = 0.0f;
		fadeFlag = true;
		fadeOutFlag = true;
	}

	void Update ()
	{
		if (!fadeFlag) {
			return;
		}
		fadeTime += Time.unscaledDeltaTime;
		if (fadeOutFlag) {
			// フェードアウト
			fadeAlpha = Mathf.Clamp(fadeTime / fadeInterval, 0.0f, 1.0f);
			// Example: with interval 0.5 at 60 frames per second, the load is requested after
			// about 30 frames, when alpha reaches 1. fadeTime restarts so the fade-in takes
			// another 0.5 s.
			if (fadeTime >= fadeInterval) {
				SceneManager.LoadScene(nextSceneName);
				fadeOutFlag = false;
				fadeTime = 0.0f;
			}
		} else {
			// フェードイン
			fadeAlpha = Mathf.Clamp(1.0f - fadeTime / fadeInterval, 0.0f, 1.0f);
			if (fadeTime >= fadeInterval) {
				fadeFlag = false;
			}
		}
	}

	void OnGUI ()
	{
		// Alpha is 0 before any fade and again once the fade-in ends, so nothing is painted then.
		if (fadeAlpha <= 0.0f) {
			return;
		}
		GUI.color = new Color(fadeColor.r, fadeColor.g, fadeColor.b, fadeAlpha);
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), Texture2D.whiteTexture);
	}
}
