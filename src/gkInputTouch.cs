using UnityEngine;
using System.Collections.Generic;

// Touch button 0 on the object's zones: begin when it goes down in a zone, end when released in it, cancel otherwise
[AddComponentMenu("GK/Input/gkInputTouch")]
public class gkInputTouch : MonoBehaviour {
	
	public delegate void InputTouchHandler();
	
	public event InputTouchHandler onTouchBegin;
	public event InputTouchHandler onTouchEnd;
	public event InputTouchHandler onTouchCancel;
	
	public List<gkInputTouchZone> touchZones = new List<gkInputTouchZone>();
	// Takes touches in any pause
	public bool updateInPause = false;
	// Drops a touch in progress when a pause begins
	public bool resetInPause = false;
	// Takes touches while one of these pauses is the current one
	public List<string> pauseNamesOnWhichToBeActive = new List<string>();
	
	private List<gkInputTouch> m_oInputMasks = new List<gkInputTouch>();
	private List<Rect> m_oPixelZones = new List<Rect>();
	private bool m_bTouched;
	private Vector3 m_f3TouchPosition;
	
	public bool isTouched {
		get {
			return m_bTouched;
		}
	}
	
	// In pixels, y up
	public Vector3 touchPosition {
		get {
			return m_f3TouchPosition;
		}
	}
	
	// Touches that go down in the other's zones are not this one's
	public void AddInputMask(gkInputTouch a_rInputTouch) {
		m_oInputMasks.Add(a_rInputTouch);
	}
	
	// The zones from where their objects are now
	public void ForceTouchZoneUpdate() {
		m_oPixelZones.Clear();
		foreach(gkInputTouchZone rZone in touchZones) {
			m_oPixelZones.Add(rZone.ComputePixelZone());
		}
	}
	
	// The centre of the first zone, in pixels, y up
	public Vector2 GetTouchZoneCenter() {
		return touchZones[0].ComputePixelZone().center;
	}
	
	void Update() {
		if(!IsActiveInPause()) {
			if(m_bTouched && resetInPause) {
				Cancel();
			}
			return;
		}
		if(m_bTouched) {
			if(Input.GetMouseButton(0)) {
				m_f3TouchPosition = Input.mousePosition;
			}
			else {
				m_bTouched = false;
				if(IsInZones(Input.mousePosition)) {
					if(onTouchEnd != null) {
						onTouchEnd();
					}
				}
				else if(onTouchCancel != null) {
					onTouchCancel();
				}
			}
		}
		else if(Input.GetMouseButtonDown(0)) {
			Vector3 f3Position = Input.mousePosition;
			ForceTouchZoneUpdate();
			if(IsInZones(f3Position) && !IsMasked(f3Position)) {
				m_bTouched = true;
				m_f3TouchPosition = f3Position;
				if(onTouchBegin != null) {
					onTouchBegin();
				}
			}
		}
	}
	
	void OnDisable() {
		if(m_bTouched) {
			Cancel();
		}
	}
	
	private void Cancel() {
		m_bTouched = false;
		if(onTouchCancel != null) {
			onTouchCancel();
		}
	}
	
	private bool IsActiveInPause() {
		if(!gkTime.paused || updateInPause) {
			return true;
		}
		foreach(string sPauseName in pauseNamesOnWhichToBeActive) {
			if(gkTime.IsTheCurrentPauseName(sPauseName)) {
				return true;
			}
		}
		return false;
	}
	
	private bool IsInZones(Vector3 a_f3Position) {
		foreach(Rect oPixelZone in m_oPixelZones) {
			if(oPixelZone.Contains(a_f3Position)) {
				return true;
			}
		}
		return false;
	}
	
	private bool IsMasked(Vector3 a_f3Position) {
		foreach(gkInputTouch rMask in m_oInputMasks) {
			if(rMask != null && rMask.enabled && rMask.gameObject.active) {
				foreach(gkInputTouchZone rZone in rMask.touchZones) {
					if(rZone.ComputePixelZone().Contains(a_f3Position)) {
						return true;
					}
				}
			}
		}
		return false;
	}
}
