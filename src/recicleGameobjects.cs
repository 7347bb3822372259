/*
 * Defines the IRecycle contract and a component that caches the object's IRecycle components in
 * Awake. Restart and ShutDown toggle the object active and forward the call to each cached
 * component.
 */
using UnityEngine;
using System.Collections.Generic;

public interface IRecycle
{
	void Restart();
	void ShutDown();
}

public class recicleGameobjects : MonoBehaviour {

	List<IRecycle> _recycleComponents;

	void Awake()
	{
		MonoBehaviour[] allComponents = GetComponents <MonoBehaviour> ();
		_recycleComponents = new List<IRecycle>();

		foreach(MonoBehaviour component in allComponents)
		{
			if(component is IRecycle)
			{
				_recycleComponents.Add(component as IRecycle);
			}
		}
	}

	public void Restart()
	{
		// The object is activated first, because StartCoroutine, as used in BigFishIA.Restart,
		// fails on an inactive object.
		gameObject.SetActive(true);
		foreach(IRecycle component in _recycleComponents)
		{
			component.Restart();
		}
	}

	public void ShutDown()
	{
		// Deactivating the object also stops its running coroutines.
		gameObject.SetActive(false);
		foreach(IRecycle component in _recycleComponents)
		{
			component.ShutDown();
		}
	}

}
