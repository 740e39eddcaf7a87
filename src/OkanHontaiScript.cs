/*
 * Public sound hooks for the body's animations, each playing one fixed effect through
 * BelraLor_Audio.
 */
using UnityEngine;

public class OkanHontaiScript : MonoBehaviour {
    public void PlaySEHyperChange(){
        BelraLor_Audio.Instance.PlaySE("se04"); // おまん覚醒
    }
    public void PlaySEHyperReverse(){
        BelraLor_Audio.Instance.PlaySE("se05"); // おまん覚醒戻り
    }

    public void PlaySESuperChangeSecondStart(){
        BelraLor_Audio.Instance.PlaySE("se15"); // おまん覚醒２
    }
}
