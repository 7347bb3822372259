/*
 * Static spawn and despawn helpers. A prefab carrying recicleGameobjects goes through one
 * objectPoll per prefab, kept in _pools and created on first use. Other prefabs fall back to plain
 * Instantiate and Destroy.
 */
using UnityEngine;
using System.Collections.Generic;

public class gameObjectUtil{

	public static Dictionary<recicleGameobjects, objectPoll> _pools = new Dictionary<recicleGameobjects, objectPoll>();

	public static GameObject Instantiate(GameObject prefab, Vector3 pos)
	{
		GameObject gameObject = null;
		recicleGameobjects reference = prefab.GetComponent <recicleGameobjects> ();

		if (reference != null)
		{
			objectPoll objPoll = GetObjectPool(reference);
			recicleGameobjects recicleObj = objPoll.NextObject(pos);
			gameObject = recicleObj.gameObject;
		}
		else
		{
			gameObject = UnityEngine.Object.Instantiate(prefab) as GameObject;
			gameObject.transform.position = pos;
		}

		return gameObject;
	}

	public static void Destroy(GameObject gameObject)
	{
		recicleGameobjects recicle = gameObject.GetComponent <recicleGameobjects> ();
		if (recicle != null)
		{
			// Recycled objects are deactivated through ShutDown rather than destroyed.
			recicle.ShutDown ();
		}else
		{
			UnityEngine.Object.Destroy (gameObject);
		}
	}

	static objectPoll GetObjectPool (recicleGameobjects reference)
	{
		objectPoll objPoll = null;
		if (_pools.ContainsKey(reference))
		{
			objPoll = _pools[reference];
		}
		else
		{
			// The pool object is named after the prefab with "ObjectPool" appended.
			GameObject objPool = new GameObject(reference.gameObject.name + "ObjectPool");
			objPoll = objPool.AddComponent<objectPoll>();
			objPoll.prefab = reference;

			_pools.Add(reference, objPoll);                    
		}
		return objPoll;
	}



}
