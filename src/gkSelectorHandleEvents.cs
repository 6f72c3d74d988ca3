using UnityEngine;
using System;
using System.Collections.Generic;

// An event chosen in the inspector: a touch event of the owner or of another object, or the level's start
[Serializable]
public class gkSelectorHandleEvents {
	
	public enum EEvent {
		TouchEnd,
		TouchBegin,
		TouchCancel,
		Start
	}
	
	public delegate void EventHandler(UnityEngine.Object a_rSender);
	
	// The object whose event it is (null: the owner)
	public GameObject eventSource;
	public EEvent handledEvent = EEvent.TouchEnd;
	// The pauses in which the source takes touches (the store's)
	public List<string> pauseNamesOnWhichToBeActive = new List<string> { "VirtualStore" };
	
	private GameObject m_rSource;
	private EventHandler m_rHandlers;
	
	public void Select(GameObject a_rOwner) {
		m_rSource = eventSource != null ? eventSource : a_rOwner;
		if(handledEvent == EEvent.Start) {
			return;
		}
		gkInputTouch rInputTouch = gkBuilderInputTouch.BuildButton(m_rSource, m_rSource);
		foreach(string sPauseName in pauseNamesOnWhichToBeActive) {
			if(!rInputTouch.pauseNamesOnWhichToBeActive.Contains(sPauseName)) {
				rInputTouch.pauseNamesOnWhichToBeActive.Add(sPauseName);
			}
		}
		switch(handledEvent) {
		case EEvent.TouchBegin:
			rInputTouch.onTouchBegin += Raise;
			break;
		case EEvent.TouchCancel:
			rInputTouch.onTouchCancel += Raise;
			break;
		default:
			rInputTouch.onTouchEnd += Raise;
			break;
		}
	}
	
	public void AddEventHandler(EventHandler a_rHandler) {
		m_rHandlers += a_rHandler;
	}
	
	// The owner has started: the level's start
	public void OnOwnerStart() {
		if(handledEvent == EEvent.Start) {
			Raise();
		}
	}
	
	private void Raise() {
		if(m_rHandlers != null) {
			m_rHandlers(m_rSource);
		}
	}
}
