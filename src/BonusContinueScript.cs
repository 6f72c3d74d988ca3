/*
 * Touch button that passes its bonus index to a BonusManagerScript when a touch ends, and can swap
 * between down and up materials while it is pressed. Awake builds the touch handler and subscribes
 * to it, and OnDestroy unsubscribes. The touch zone is refreshed on Start, on OnEnable and on ad
 * HUD displacement. The object destroys itself whenever a level loads.
 */
using UnityEngine;

public class BonusContinueScript : MonoBehaviour
{
	public BonusManagerScript	BonusManager;
	public int					IndexBonus;

	public bool					changeMaterialOnTouch = false;
	public Renderer				rendererComponent;
	public Material				downMaterial;
	public Material				upMaterial;
	/// <summary>
	/// When true, touches still swap materials but no longer activate the bonus.
	/// </summary>
	public bool					touchDeactivated = false;

	public bool					forceInputTouchZoneUpdate = true;

	gkInputTouch				m_rInputTouch;

	void Awake()
	{
		m_rInputTouch = gkBuilderInputTouch.BuildButton(gameObject, gameObject);
		m_rInputTouch.onTouchEnd += this.OnTouchEnd;
		m_rInputTouch.onTouchBegin += this.OnTouchBegin;
		m_rInputTouch.onTouchCancel += this.OnTouchCancel;
	}
	
	void	Start()
	{
		ForceTouchUpdate();
	}

	void	OnEnable()
	{
		ForceTouchUpdate();
	}
	
	void	OnLevelWasLoaded(int a_iLevelIndex)
	{
		Destroy(gameObject);
	}
	
	void	OnDestroy()
	{
		// Guards against unsubscribing when Awake never built the handler.
		if(m_rInputTouch != null)
		{
			m_rInputTouch.onTouchEnd -= this.OnTouchEnd;
			m_rInputTouch.onTouchBegin -= this.OnTouchBegin;
			m_rInputTouch.onTouchCancel -= this.OnTouchCancel;
		}
	}

	void OnTouchEnd()
	{
		if (!touchDeactivated)
		{
			BonusManager.ActivateButton(IndexBonus);
		}
		if(changeMaterialOnTouch)
		{
			rendererComponent.material = upMaterial;
		}
	}

	void OnTouchBegin()
	{
		if(changeMaterialOnTouch)
		{
			rendererComponent.material = downMaterial;
		}
	}
	
	void OnTouchCancel()
	{
		if(changeMaterialOnTouch)
		{
			rendererComponent.material = upMaterial;
		}
	}

	void	OnDisplaceByAdHudChange()
	{
		ForceTouchUpdate();
	}
	
	void	ForceTouchUpdate()
	{
		// Skipped when refreshing is turned off or before Awake has created the handler.
		if(forceInputTouchZoneUpdate && m_rInputTouch != null)
		{
			m_rInputTouch.ForceTouchZoneUpdate();
		}
	}
}
