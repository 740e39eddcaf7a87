/*
 * Retry button that registers with GameManager and loads "game_main" on click, ignoring clicks
 * while a scene fade is running.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ButtonRetryScript : MonoBehaviour {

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

		SceneChangeManager.Instance.changeScene("game_main", -1);
    }
}
