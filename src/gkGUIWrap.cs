using UnityEngine;

// Sizes the gkGUITransform of its object to wrap its active children's gkGUITransforms:
// their heights summed (they stand one under the other), the widest width.
[AddComponentMenu("GK/GUI/gkGUIWrap")]
public class gkGUIWrap : MonoBehaviour {
	
	private	bool	m_bWrapperDirty = true;
	
	// The size is recomputed the next time it is read
	public void SetWrapperDirty() {
		m_bWrapperDirty = true;
	}
	
	// Called by gkGUITransform and gkGUILayout before they read the size
	internal void UpdateWrapper() {
		if(m_bWrapperDirty == false) {
			return;
		}
		// Cleared first, so a SetWrapperDirty made during the measuring is kept for the next read.
		m_bWrapperDirty = false;
		Vector2 f2Size = Vector2.zero;
		foreach(Transform rChild in transform) {
			gkGUITransform rChildGUITransform = rChild.GetComponent<gkGUITransform>();
			// Children that are inactive or lack a gkGUITransform count for nothing; with none
			// left, the size is zero.
			if(rChildGUITransform != null && rChild.gameObject.active) {
				rChildGUITransform.UpdateSize();
				f2Size.x = Mathf.Max(f2Size.x, rChildGUITransform.size.x);
				// Children of 100x20 and 80x30 give 100x50.
				f2Size.y += rChildGUITransform.size.y;
			}
		}
		GetComponent<gkGUITransform>().size = f2Size;
	}
}
