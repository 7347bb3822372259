/*
 * Holds instances of one recyclable prefab as children and hands out an inactive one, or a new
 * one, placed at the requested position and restarted.
 */
using UnityEngine;
using System.Collections.Generic;

public class objectPoll : MonoBehaviour
{

	public recicleGameobjects prefab;
	List<recicleGameobjects> _pollInstances = new List<recicleGameobjects>();

	recicleGameobjects CreateInstance(Vector3 pos)
	{
		recicleGameobjects obj = Instantiate(prefab) as recicleGameobjects;
		obj.transform.position = pos;
		obj.transform.parent = transform;
		_pollInstances.Add(obj);

		return obj;
	}

	public recicleGameobjects NextObject(Vector3 pos)
	{
		recicleGameobjects result = null;

		// The loop does not break, so the last inactive instance in the list is chosen.
		foreach(recicleGameobjects obj in _pollInstances)
		{
			if (!obj.gameObject.activeSelf)
			{
				result = obj;
				result.transform.position = pos;
			}

		}

		if (result == null)
		{
			result = CreateInstance(pos);
		}

		// Restart reactivates the object and resets its IRecycle components.
		result.Restart();
		return result;
	}







}
