/*
 * Inspector-filled egg sprite list; GameMainController.Start picks one of the first five at
 * random.
 */
using System.Collections.Generic;
using UnityEngine;

public class TamagoNormalScript : MonoBehaviour {
    public List<Sprite> tamagoNormalSprite = new List<Sprite>();
}
