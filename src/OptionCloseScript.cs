/*
 * Sets a public flag when this object's collider is clicked and released.
 */
using UnityEngine;

public class OptionCloseScript : MonoBehaviour {

	public bool	optionCloseClickFlag = false;

	void OnMouseUpAsButton()
	{
		optionCloseClickFlag = true;
	}

}
