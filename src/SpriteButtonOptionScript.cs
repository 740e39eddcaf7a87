/*
 * Registers its button with GameManager and, when clicked outside a scene fade, opens options
 * through the scene's GameTitleControllerScript.
 */
using UnityEngine;

public class SpriteButtonOptionScript : MonoBehaviour {

	public GameObject	goOptionCanvas;
	
	// Use this for initialization
	void Start () {
		// ゲーム実行中は使われないボタンをリストに追加
		SingletonMonoBehaviour<GameManager>.Instance.AddUiObjectList(this.gameObject);
	}
		
	public void	OnClickButton()
	{
		if (SceneChangeManager.Instance.isFade ()) {
			return;
		}
		// The Animator check only gates the call.
		Animator animOpt = goOptionCanvas.GetComponent<Animator>();
		if (animOpt != null)
		{
			// スライダーを現在の音量にして開く
			FindObjectOfType<GameTitleControllerScript>().OpenOptionCanvas();
		}
	}
}
