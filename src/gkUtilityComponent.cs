using UnityEngine;

public static class gkUtilityComponent {
	
	// The component on the object or on its nearest ancestor, else null
	public static T TryGrabComponentInParents<T>(GameObject a_rGameObject) where T : Component {
		for(Transform rTransform = a_rGameObject.transform; rTransform != null; rTransform = rTransform.parent) {
			T rComponent = rTransform.GetComponent<T>();
			if(rComponent != null) {
				return rComponent;
			}
		}
		return null;
	}
}
