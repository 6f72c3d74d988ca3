/*
 * Keeps one persistent copy of this object: the first to wake survives scene loads and spawns
 * persistent clones of every listed prefab, and later duplicates destroy themselves.
 */
using UnityEngine;
using System.Collections.Generic;


[AddComponentMenu("Beaver/InstantiateNotUnloadables")]
public class InstantiateNotUnloadables : MonoBehaviour 
{
	//Inspector
	public List<GameObject> objectToInstanciates ;
	
	
	private static InstantiateNotUnloadables ms_oInstance ;
	
	void Awake()
	{
	    if(ms_oInstance == null) 
		{
		    ms_oInstance = this;
		    DontDestroyOnLoad(this.gameObject);
			InstantiateGameObjects() ;
		}
		else
		{
		    Destroy(this.gameObject);
		    return;
		}
	}
	
	void InstantiateGameObjects()
	{
		GameObject instantiatedGameObject ;
		foreach(GameObject objectToInstanciate in objectToInstanciates)
		{
			instantiatedGameObject = Instantiate(objectToInstanciate) as GameObject ;
			// Clones are not parented to this object, so each is marked persistent separately.
			DontDestroyOnLoad(instantiatedGameObject) ;
		}
	}
}
