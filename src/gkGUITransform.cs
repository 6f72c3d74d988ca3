using UnityEngine;

// An element of the GUI: an area whose origin is the middle of its top edge, stacked by the gkGUILayout of its parent.
// With a gkGUILayout on its object, the content longer than the area scrolls: a touch that begins on the area drags it up and down.
[AddComponentMenu("GK/GUI/gkGUITransform")]
public class gkGUITransform : MonoBehaviour {
	public	Vector2		size;		// Width and height of the area, in world units of the GUI camera (set by a gkGUIWrap on the object if any)
	public	Camera		guiCamera;	// The camera that shows the GUI, to follow the drag (the main camera if none)
	
	private	bool			m_bDirtyGUI = true;
	private	float			m_fScrolling;
	private	gkGUITransform	m_rFocus;
	private	bool			m_bDragging;
	private	float			m_fDragStartY;
	private	float			m_fDragStartScrolling;
	
	void Update() {
		UpdateDragScrolling();
		if(m_bDirtyGUI) {
			ForceUpdateGUI();
		}
	}
	
	// Recompute the placement at the next update; the parent's layout moves the elements below
	public void SetDirtyGUI() {
		m_bDirtyGUI = true;
		if(transform.parent != null) {
			gkGUILayout rParentLayout = transform.parent.GetComponent<gkGUILayout>();
			if(rParentLayout != null) {
				rParentLayout.SetLayoutDirty();
			}
		}
	}
	
	// Recompute the placement now: the wrapped size, the layout of the content and its scrolling
	public void ForceUpdateGUI() {
		m_bDirtyGUI = false;
		UpdateSize();
		gkGUILayout rLayout = GetComponent<gkGUILayout>();
		if(rLayout == null) {
			return;
		}
		rLayout.UpdateLayout(true);
		if(m_rFocus != null) {
			float fFocusTop = m_fScrolling - m_rFocus.transform.localPosition.y;
			float fFocusBottom = fFocusTop + m_rFocus.size.y;
			if(fFocusBottom > m_fScrolling + size.y) {
				m_fScrolling = fFocusBottom - size.y;
			}
			if(fFocusTop < m_fScrolling) {
				m_fScrolling = fFocusTop;
			}
			m_rFocus = null;
			rLayout.UpdateLayout(true);
		}
	}
	
	// Bring the scrolling back to the start of the content
	public void UpdateGUIScrolling() {
		m_fScrolling = 0.0f;
		m_bDragging = false;
		m_rFocus = null;
		m_bDirtyGUI = true;
	}
	
	// Scroll, at the next update, so that the child is in the area
	public void RequestFocus(gkGUITransform a_rChild) {
		m_rFocus = a_rChild;
		m_bDirtyGUI = true;
	}
	
	// The wrapped size, if a gkGUIWrap sizes the element
	internal void UpdateSize() {
		gkGUIWrap rWrap = GetComponent<gkGUIWrap>();
		if(rWrap != null) {
			rWrap.UpdateWrapper();
		}
	}
	
	// Keeps the scrolling within the content and gives it (the layout's top)
	internal float ClampScrolling(float a_fContentHeight) {
		m_fScrolling = Mathf.Clamp(m_fScrolling, 0.0f, Mathf.Max(0.0f, a_fContentHeight - size.y));
		return m_fScrolling;
	}
	
	private void UpdateDragScrolling() {
		gkGUILayout rLayout = GetComponent<gkGUILayout>();
		Camera rCamera = guiCamera != null ? guiCamera : Camera.main;
		if(rLayout == null || rCamera == null) {
			return;
		}
		Vector3 f3Touch = rCamera.ScreenToWorldPoint(Input.mousePosition);
		if(Input.GetMouseButtonDown(0)) {
			Vector3 f3Top = transform.position;
			m_bDragging = Mathf.Abs(f3Touch.x - f3Top.x) <= size.x * 0.5f && f3Touch.y <= f3Top.y && f3Touch.y >= f3Top.y - size.y;
			m_fDragStartY = f3Touch.y;
			m_fDragStartScrolling = m_fScrolling;
		}
		else if(m_bDragging && Input.GetMouseButton(0)) {
			m_fScrolling = m_fDragStartScrolling + f3Touch.y - m_fDragStartY;
			rLayout.UpdateLayout(true);
		}
		else {
			m_bDragging = false;
		}
	}
}
