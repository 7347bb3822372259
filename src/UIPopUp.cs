/*
 * Snaps the object to its anchor point on each enable; closing raises one static event shared by
 * all instances, then deactivates the object.
 */
using UnityEngine;

public class UIPopUp : MonoBehaviour {

		public delegate void closePopUp ();
		public static event closePopUp PopUpClosed;

		public void OnEnable () {
			gameObject.GetComponent<RectTransform> ().anchoredPosition = new Vector2 (0f, 0f);
		}

		public void callClose () {
			if (PopUpClosed != null) {
				PopUpClosed ();
			}

			gameObject.SetActive (false);

		}
}
