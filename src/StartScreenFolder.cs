using UnityEngine;

/// <summary>
/// The start screen's folder. Its Animator plays the transition of the game mode.
/// </summary>
public class StartScreenFolder : MonoBehaviour {

	/// <summary>
	/// 0 is the daily transition, 1 the random one.
	/// </summary>
	public void UseTransiction (int type) {
		GetComponent<Animator>().SetInteger("Transiction", type);
	}
}
