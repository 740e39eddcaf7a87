/*
 * Holds the public TamagoGuardFlag that GameMainController reads every frame as the egg's guard
 * state.
 */
using UnityEngine;

public class TamagoScript : MonoBehaviour {
    public bool TamagoGuardFlag = false;
}
