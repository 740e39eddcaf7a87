/*
 * Dips the pan when an impact hook sets downFlag to 1: Update moves it 0.1 below its start height
 * for two frames, then restores it and resets downFlag to 0 on the third frame.
 */
using UnityEngine;

public class FrypanScript : MonoBehaviour {

    public int downFlag = 0;
    private float startPosy;

    // Use this for initialization
    void Start () {
        downFlag = 0;
        startPosy = this.transform.position.y;
    }
	
	// Update is called once per frame
	void Update () {
		if(1 <= downFlag && downFlag <= 10){
            downFlag++;
            if(downFlag == 4){
                downFlag = 0;
                this.transform.position = new Vector3(this.transform.position.x, startPosy, this.transform.position.z);
            }else{
                this.transform.position = new Vector3(this.transform.position.x, startPosy - 0.1f, this.transform.position.z);
            }
        }
	}
}
