/*
 * Gathers target objects into a list in Select, then in ActionBegin sets each one active or
 * inactive to match activate and ends the action straight away.
 */
using UnityEngine;
using System.Collections.Generic;

[AddComponentMenu("Beaver/Activation")]
public class Activation : gkActionBase 
{
	//public
	public bool isRecursive = false ;
	public bool activate = false ;
	
	//Inspector
	public gkSelectorGameObjects objectToActivates ;
	
	//Private
	private List<GameObject> m_rObjectToActivates = new List<GameObject>() ;
	
	
	protected override void Select()
	{
		objectToActivates.Select(this.gameObject, ref m_rObjectToActivates) ;
	}
	
	protected override void ActionBegin()
	{
		foreach(var objectToActivate in m_rObjectToActivates)
		{			
			// SetActiveRecursively also changes every child, while the else branch changes only
			// the object itself.
			if(isRecursive == true)
				objectToActivate.SetActiveRecursively(activate);
			else
				objectToActivate.active = activate ;
		}
		
		TerminateAction() ;		
	}
}
