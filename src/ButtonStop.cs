/*
 * Pauses and resumes the round through changePauseMode, which sets Time.timeScale, the static
 * isPaused, the pause canvas and the rectangle ad together. Mode 1 pauses, mode 0 resumes, and
 * mode 3 toggles based on the current timeScale; GameMainController skips game logic while
 * timeScale is 0.
 */
using UnityEngine;

using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ButtonStop : MonoBehaviour {

    private GameObject goGameMainController;
    public GameObject goCanvasStop;

    public static bool isPaused = false;

    // Use this for initialization
    void Start () {

        GameManager.Instance.AddUiObjectList(gameObject);

        goGameMainController = GameObject.Find("GameMain");

    }

    public void OnClick()
    {
        if (SceneChangeManager.Instance.isFade())
        {
            return;
        }
        changePauseMode(3);
    }

    public void OnClickPause(){
        changePauseMode(1);
    }

    public void OnClickRestart(){
        changePauseMode(0);
    }

    /// <summary>
    /// Sets only timeScale and isPaused, leaving the pause canvas and the ad as they are.
    /// </summary>
    public void Pause()
    {
        Time.timeScale = 0.0f;
        isPaused = true;
    }

    void changePauseMode(int mode){
        if(mode == 3){
            if(Time.timeScale == 0.0f){
                mode = 0;
            }else{
                mode = 1;
            }
        }

        if(mode == 0){
            Time.timeScale = 1.0f;
            isPaused = false;
            goCanvasStop.SetActive(false);
            AdMobManager.Instance.hideRectangleView();
        }else{
            Time.timeScale = 0.0f;
            isPaused = true;
            goCanvasStop.SetActive(true);
            AdMobManager.Instance.showRectangleView();
        }
    }

    /// <summary>
    /// Going to the background pauses the round, but coming back does not resume it; the player
    /// resumes from the pause canvas.
    /// </summary>
    void OnApplicationPause(bool pauseStatus)
    {
        if (SceneChangeManager.Instance.isFade())
        {
            return;
        }

        if (pauseStatus)
        {
            changePauseMode(1);
        }
    }
}
