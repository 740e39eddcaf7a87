/*
 * Gallery icon that opens the detail popup for its dishNo on tap, but only when getFlag marks the
 * dish as unlocked.
 */
using UnityEngine;



public class EggDishIconScript : MonoBehaviour {

    public int dishNo;
    public bool getFlag;


    /// <summary>
    /// ボタンタップ
    /// </summary>
    public void OnButton()
    {
        if (getFlag) { GameObject.Find("GameCollectionController").GetComponent<GameCollectionControllerScript>().ActiveEggDishInfo(dishNo);  }
    }
}
