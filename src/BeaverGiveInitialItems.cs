/*
 * Action that grants a starter stock of store items once, using a saved flag so that later runs
 * skip the grant, then finishes.
 */
using UnityEngine;

[AddComponentMenu("Beaver/BeaverGiveInitialItems")]
public class BeaverGiveInitialItems : gkActionBase
{
	protected override void ActionBegin()
	{
		// Any stored value other than 0 skips the grant, and it is set to 1 right after.
		if(gkPlayerPrefs.GetInt("HasReceivedInitialItems") == 0)
		{
			// Give items
			
			VirtualStore.AddItem("Dynamite", 5);
			VirtualStore.AddItem("Magnetism", 5);
			VirtualStore.AddItem("Switch", 5);
			VirtualStore.AddItem("Speed", 5);
			VirtualStore.AddItem("Bomb", 5);
			VirtualStore.AddItem("Continue", 2);
			
			gkPlayerPrefs.SetInt("HasReceivedInitialItems", 1);
		}

		TerminateAction();
	}
}
