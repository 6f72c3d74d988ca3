using UnityEngine;
using System;

// A text mesh chosen in the inspector: the owner's, or a named child's
[Serializable]
public class gkSelectorTextMesh {
	
	// Empty: the owner
	public string childName = "";
	
	public TextMesh Select(GameObject a_rOwner) {
		GameObject rGameObject = childName == "" ? a_rOwner : gkUtilityGameObject.TryGrabChild(a_rOwner, childName);
		return rGameObject.GetComponent<TextMesh>();
	}
}
