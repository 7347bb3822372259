// Stand-in for the Google Play Games plug-in, not Google's code: a sign-in service that is not
// rebuilt here. Each call prints one line; signing out signs the local user out.
using UnityEngine;

namespace GooglePlayGames {

	public class PlayGamesPlatform {
		public static PlayGamesPlatform Instance = new PlayGamesPlatform ();
		public EventsClient Events = new EventsClient ();

		public static void Activate () {
			Debug.Log ("[PlayGamesPlatform] Activate");
		}

		public void SignOut () {
			Debug.Log ("[PlayGamesPlatform] SignOut");
			Social.signedIn = false;
		}

		public void ShowLeaderboardUI (string leaderboardId) {
			Debug.Log ("[PlayGamesPlatform] ShowLeaderboardUI " + leaderboardId);
		}
	}

	public class EventsClient {
		public void IncrementEvent (string eventId, uint stepsToIncrement) {
			Debug.Log ("[PlayGamesPlatform] IncrementEvent " + eventId + " " + stepsToIncrement);
		}
	}
}
