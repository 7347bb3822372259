/*
 * Changes the global Time.timeScale through coroutines. ManipulateTime eases it toward a target
 * value, and ManipulateDeadTime runs the death slow-motion, which ends with time stopped.
 */
using UnityEngine;
using System.Collections;

public class TimeManager : MonoBehaviour {

	public void ManipulateTime(float newTime , float durarion)
	{
		// At scale 0, Time.deltaTime is 0, so FadeTo's t would never advance.
		if(Time.timeScale == 0f)
		{
			Time.timeScale = 0.1f;
		}
		StartCoroutine(FadeTo( newTime, durarion));
	}


	public void ManipulateDeadTime(float duration)
	{
		StartCoroutine (DeadSpeed (duration));
	}



	IEnumerator FadeTo(float value, float time)
	{
		float t = 0f;
		while(t < 1f)
		{
			Time.timeScale = Mathf.Lerp(Time.timeScale, value, t);
			if (Mathf.Abs (value - Time.timeScale) < 0.1f) 
			{
				Time.timeScale = value;
				break;
			}
			yield return null;
			t+= Time.deltaTime / time;
		}
	}


	IEnumerator DeadSpeed(float time)
	{
		Time.timeScale = 0.01f;
		yield return new WaitForSeconds (0.01f);
		Time.timeScale = 0.2f;

		while(Time.timeScale < 0.9f)
		{
			// Unscaled delta is used because scaled delta shrinks with the slowed scale.
			Time.timeScale = Mathf.Lerp(Time.timeScale, 1f, Time.unscaledDeltaTime / time);
			yield return null;
		}
		// Ending at 0 is the state gameManager's touch handler requires before a restart.
		Time.timeScale = 0f;
	}
}
