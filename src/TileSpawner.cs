using UnityEngine;
using System.Collections;

/// <summary>
/// Brings the run's tiles in at the spawner's x, each at its prefab's own height: daily tiles in
/// their order from counter, random tiles in any order.
/// </summary>
public class TileSpawner : MonoBehaviour {

	public float delay = 1.5f;

	[HideInInspector]
	public int counter;
	[HideInInspector]
	public GameObject[] prefabs;
	[HideInInspector]
	public string tileType;

	private Coroutine _spawnRoutine;

	/// <summary>
	/// Replaces any running sequence. The first tile comes at once, before gameManager sets
	/// gameStarted; the next ones every delay seconds while the run lasts.
	/// </summary>
	public void tileGenerator()
	{
		if (_spawnRoutine != null)
			StopCoroutine(_spawnRoutine);

		_spawnRoutine = StartCoroutine(spawnTiles());
	}

	IEnumerator spawnTiles()
	{
		do
		{
			GameObject prefab;
			if (tileType == GameType.TYPE.RandomTile.ToString())
			{
				prefab = prefabs[Random.Range(0, prefabs.Length)];
			}
			else
			{
				prefab = prefabs[counter];
				counter = (counter + 1) % prefabs.Length;
			}

			gameObjectUtil.Instantiate(prefab, new Vector3(transform.position.x, prefab.transform.position.y, prefab.transform.position.z));
			yield return new WaitForSeconds(delay);
		}
		while (gameManager.gameStarted);
	}
}
