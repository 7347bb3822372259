/*
 * Sets this object's Animator to a random playback speed between 0.2 and 0.8 on start.
 */
using UnityEngine;

public class CloudScript : MonoBehaviour {

	Animator _anim;
	
void Awake () {
		_anim = GetComponent<Animator>();
	}

	void Start () {
		_anim.speed = Random.Range(0.2f,0.8f);
	}
}
