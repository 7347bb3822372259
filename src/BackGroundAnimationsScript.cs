/*
 * Deactivates this GameObject when Disable is called, hiding it and halting its scripts.
 */
using UnityEngine;

public class BackGroundAnimationsScript : MonoBehaviour {

	public void Disable()
    {
        gameObject.SetActive(false);
    }
}
