/*
 * Inspector-filled sprite list from which GameMainController picks tap and end egg faces.
 */
using System.Collections.Generic;
using UnityEngine;

public class TamagoBigScript : MonoBehaviour {
    public List<Sprite> tamagoFunSprite = new List<Sprite>();
}
