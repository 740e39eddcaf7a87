/*
 * Holds one public, Inspector-editable sprite list, tamagoMiddleSprite.
 */
using System.Collections.Generic;
using UnityEngine;

public class TamagoMiddleScript : MonoBehaviour {
    public List<Sprite> tamagoMiddleSprite = new List<Sprite>();
}
