/*
 * Clicking reports to GiftizBinding and ends the action immediately, while every frame the
 * renderer's main texture is swapped to match the binding's current button state.
 */
using UnityEngine;

[AddComponentMenu("Beaver/GiftizButton")]
public class GiftizButton : gkActionBase 
{
	//public
	public Renderer giftizRenderer ;
	public Texture2D giftizNaked ;
	public Texture2D giftizBadge ;
	public Texture2D giftizWarning ;
	
	protected override void ActionBegin()
	{
		Debug.Log("Click giftiz button") ;
		GiftizBinding.buttonClicked();
		TerminateAction(); 		
	}
	
	void Update () 
	{
		giftizRenderer.material.mainTexture = GetGiftizButtonTexture() ;
	}
	
	private Texture2D GetGiftizButtonTexture()
	{
		switch(GiftizBinding.giftizButtonState)
		{
			// Both the unregistered and the naked states show the plain texture.
			case GiftizBinding.GiftizButtonState.NOT_REGISTERED :
				return giftizNaked ;
			case GiftizBinding.GiftizButtonState.NAKED :
				return giftizNaked ;
			case GiftizBinding.GiftizButtonState.BADGE :
				return giftizBadge ;
			case GiftizBinding.GiftizButtonState.WARNING :
				return giftizWarning ;
			// Any other state returns null, leaving the material without a main texture.
			default :
				return null ;
		}
	}
}
