/*
 * Title button that registers with GameManager and loads "game_title" on click with the time scale
 * reset, ignoring clicks while a scene fade is running.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ButtonTitleScript : MonoBehaviour {

    // Use this for initialization
    void Start()
    {
        GameManager.Instance.AddUiObjectList(gameObject);
    }

    /// <summary>
    /// ボタンタップ
    /// </summary>
    public void OnClick()
    {
		if (SceneChangeManager.Instance.isFade())
		{ return; }

		// ポーズ中(timeScale 0)から抜ける時も時間を戻す
		Time.timeScale = 1.0f;
		SceneChangeManager.Instance.changeScene("game_title", -1);
    }

}
