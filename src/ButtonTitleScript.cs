/*
 * Title button that registers with GameManager and loads "game_title" on click, ignoring clicks
 * while a scene fade is running.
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

		SceneChangeManager.Instance.changeScene("game_title", -1);
    }

}
