using UnityEngine;

/// <summary>
/// A tile set, loaded from Resources/ScriptableObject by the weekday's name or RandomTile.
/// </summary>
public class TileStruct : ScriptableObject {
	public GameObject[] tiles;
}
