/*
 * Keeps the first GameManager found alive across scene loads by marking its GameObject
 * DontDestroyOnLoad. Any later copy removes only its own component, leaving its GameObject in the
 * scene.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// マネージャーオブジェクトをシーンをまたいで保持するcomponent
/// </summary>
public class GameManager : SingletonMonoBehaviour<GameManager> {

	/// <summary>
	/// ゲーム実行中は使われないUIオブジェクトのリスト
	/// </summary>
	private List<GameObject> uiObjectList = new List<GameObject>();

	public void Awake ()
	{
		// タイトルに戻った時の重複は破棄する
		if (this != Instance) {
			Destroy(this);
			return;
		}
		DontDestroyOnLoad(this.gameObject);
	}

	/// <summary>
	/// UIオブジェクトをリストに追加
	/// </summary>
	public void AddUiObjectList (GameObject goUiObject)
	{
		uiObjectList.Add(goUiObject);
	}
}
