/*
 * Holds the arm state shared with GameMainController, which writes OkanAttackMode and reads
 * OkanAttackFlag. Its sound hooks play an impact sound and make the pan dip by setting
 * FrypanScript.downFlag to 1.
 */
using UnityEngine;

public class OkanUdeScript : MonoBehaviour {

    public bool OkanAttackFlag = false;
    public int OkanAttackMode;
    public GameObject goFryPan;

    // Use this for initialization
    void Start () {
        OkanAttackMode = 0;
    }

    public void PlayEffectShock01SE(){

        if(OkanAttackMode == 0){
            BelraLor_Audio.Instance.PlaySE("se06"); //フライパンにぶつかる音な
        }else{
            BelraLor_Audio.Instance.PlaySE("se07"); //フライパンにぶつかる音(ごつい)
        }
        goFryPan.GetComponent<FrypanScript>().downFlag = 1;

    }


    public void PlayEffectShock01TameSE(){

        BelraLor_Audio.Instance.PlaySE("se16");
        goFryPan.GetComponent<FrypanScript>().downFlag = 1;

    }

}
