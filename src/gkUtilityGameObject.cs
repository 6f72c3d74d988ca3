using UnityEngine;

public static class gkUtilityGameObject {
	
	// The child with that name, else null
	public static GameObject TryGrabChild(GameObject a_rGameObject, string a_sChildName) {
		Transform rChild = a_rGameObject.transform.Find(a_sChildName);
		if(rChild == null) {
			return null;
		}
		return rChild.gameObject;
	}
}
