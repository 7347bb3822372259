/*
 * Activates the Google Play Games platform and signs in the local user if they are not
 * authenticated.
 */
using UnityEngine;

public class GooglePlayServicesScript : MonoBehaviour {


	// Use this for initialization
	void Start () {
		GooglePlayGames.PlayGamesPlatform.Activate();

		if (Social.localUser.authenticated == false) {
			Social.localUser.Authenticate(success => {
			});
		}	
	}
}
