using UnityEngine;

// An action that begins when its event comes (by default a tap on its object) and runs until it terminates
public abstract class gkActionBase : MonoBehaviour {
	
	public gkSelectorHandleEvents actionBeginEvent = new gkSelectorHandleEvents();
	
	private bool m_bActionInProgress;
	
	void Awake() {
		Select();
		actionBeginEvent.Select(gameObject);
		actionBeginEvent.AddEventHandler(OnActionBeginEvent);
	}
	
	protected virtual void Start() {
		actionBeginEvent.OnOwnerStart();
	}
	
	// Resolves the references, when the object wakes
	protected virtual void Select() {
	}
	
	protected abstract void ActionBegin();
	
	protected void TerminateAction() {
		m_bActionInProgress = false;
	}
	
	private void OnActionBeginEvent(Object a_rSender) {
		if(!m_bActionInProgress) {
			m_bActionInProgress = true;
			ActionBegin();
		}
	}
}
