public struct GameType {
	/// <summary>
	/// The names are also PlayerPrefs keys and resource names: RandomTile keeps the random mode's
	/// record and names its tile set.
	/// </summary>
	public enum TYPE{daily, RandomTile};
}
