/*
 * Component with an empty Start, so attaching it adds no behaviour.
 */
using UnityEngine;
using UnityEngine.UI;

public class FoodImageScript : MonoBehaviour
{
    void Start()
    {

    }

}
