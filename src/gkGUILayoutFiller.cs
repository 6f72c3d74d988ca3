using UnityEngine;
using System;
using System.Collections.Generic;

// Fills a layout with copies of a template: the layout holds only the filler's elements, its children, in their order
[Serializable]
public class gkGUILayoutFiller {
	public	gkGUILayout		layout;		// The layout the copies are children of
	public	gkGUITransform	template;	// The element copied into the layout (a prefab)
	
	// Make the layout hold exactly that many copies: the last ones removed, the missing ones added at the end
	public void FillGUILayout(int a_iCount) {
		List<gkGUITransform> oLaidOutGUIs = new List<gkGUITransform>();
		GrabLaidOutGUIs(ref oLaidOutGUIs);
		for(int i = oLaidOutGUIs.Count - 1; i >= a_iCount; i--) {
			oLaidOutGUIs[i].transform.parent = null;
			UnityEngine.Object.Destroy(oLaidOutGUIs[i].gameObject);
		}
		for(int i = oLaidOutGUIs.Count; i < a_iCount; i++) {
			gkGUITransform rCopy = (gkGUITransform)UnityEngine.Object.Instantiate(template);
			rCopy.transform.parent = layout.transform;
			rCopy.transform.localPosition = template.transform.localPosition;
			rCopy.transform.localRotation = template.transform.localRotation;
			rCopy.transform.localScale = template.transform.localScale;
		}
		layout.SetLayoutDirty();
	}
	
	// The layout's elements, in their order (the hidden ones too)
	public void GrabLaidOutGUIs(ref List<gkGUITransform> a_rLaidOutGUIs) {
		a_rLaidOutGUIs.Clear();
		foreach(Transform rChild in layout.transform) {
			gkGUITransform rGUITransform = rChild.GetComponent<gkGUITransform>();
			if(rGUITransform != null) {
				a_rLaidOutGUIs.Add(rGUITransform);
			}
		}
	}
}
