/*
 * Hands the caller a fresh copy of the inspector-set object list, so edits to that copy leave this
 * field as it is.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

// Objects chosen in the inspector
[Serializable]
public class gkSelectorGameObjects {
	
	public List<GameObject> gameObjects = new List<GameObject>();
	
	public void Select(GameObject a_rOwner, ref List<GameObject> a_rGameObjects) {
		a_rGameObjects = new List<GameObject>(gameObjects);
	}
}
