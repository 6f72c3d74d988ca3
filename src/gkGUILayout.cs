using UnityEngine;

// Lays out the gkGUITransforms of the active children one under the other, downward from the top of its object (its origin)
// by their heights, the content moved up by the scrolling of the object's gkGUITransform.
// Each child's origin is the middle of its top edge; the layout sets the y of their local positions only.
[AddComponentMenu("GK/GUI/gkGUILayout")]
public class gkGUILayout : MonoBehaviour {
	
	private	bool	m_bLayoutDirty = true;
	
	void Update() {
		if(m_bLayoutDirty) {
			UpdateLayout(true);
		}
	}
	
	// Lay out again at the next update
	public void SetLayoutDirty() {
		m_bLayoutDirty = true;
	}
	
	// Lay out now if it is dirty, or anyway if forced
	public void UpdateLayout(bool a_bForce) {
		if(a_bForce == false && m_bLayoutDirty == false) {
			return;
		}
		m_bLayoutDirty = false;
		
		float fContentHeight = 0.0f;
		foreach(Transform rChild in transform) {
			gkGUITransform rChildGUITransform = rChild.GetComponent<gkGUITransform>();
			if(rChildGUITransform != null && rChild.gameObject.active) {
				rChildGUITransform.UpdateSize();
				fContentHeight += rChildGUITransform.size.y;
			}
		}
		
		gkGUITransform rGUITransform = GetComponent<gkGUITransform>();
		float fTop = rGUITransform != null ? rGUITransform.ClampScrolling(fContentHeight) : 0.0f;
		foreach(Transform rChild in transform) {
			gkGUITransform rChildGUITransform = rChild.GetComponent<gkGUITransform>();
			if(rChildGUITransform != null && rChild.gameObject.active) {
				Vector3 f3Position = rChild.localPosition;
				f3Position.y = fTop;
				rChild.localPosition = f3Position;
				fTop -= rChildGUITransform.size.y;
			}
		}
	}
}
