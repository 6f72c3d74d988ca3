/*
 * Turns a GameObject into a touch button that forwards taps to BonusManagerScript. Awake builds
 * the touch input and subscribes to its events. A finished touch calls ActivateButton with
 * IndexBonus unless touchDeactivated is set, and the optional material swap shows the pressed and
 * released states.
 */
using UnityEngine;

public class BonusScript : MonoBehaviour
{
	public BonusManagerScript BonusManager;
	public int IndexBonus;
	
	public bool changeMaterialOnTouch;
	public Renderer rendererComponent;
	public Material downMaterial;
	public Material upMaterial;

	/// <summary>
	/// BonusManagerScript sets this on the continue heart when no continues remain.
	/// </summary>
	public bool touchDeactivated;

	private gkInputTouch m_rInputTouch;
	public bool forceInputTouchZoneUpdate = true;

	private void Awake() {
		m_rInputTouch = gkBuilderInputTouch.BuildButton(this.gameObject, this.gameObject);
		m_rInputTouch.onTouchEnd += OnTouchEnd;
		m_rInputTouch.onTouchBegin += OnTouchBegin;
		m_rInputTouch.onTouchCancel += OnTouchCancel;
	}

	private void Start() {
		ForceTouchUpdate();
	}

	private void OnEnable() {
		// Refreshes the touch zone on every re-enable, because the manager hides and shows buttons
		// with SetActiveRecursively.
		ForceTouchUpdate();
	}

	private void OnLevelWasLoaded(int a_iLevelIndex) {
		// The button does not survive a level load.
		Destroy(this.gameObject);
	}
	
	private void OnDestroy() {
		if (m_rInputTouch != null) {
			m_rInputTouch.onTouchEnd -= OnTouchEnd;
			m_rInputTouch.onTouchBegin -= OnTouchBegin;
			m_rInputTouch.onTouchCancel -= OnTouchCancel;
		}
	}

	private void OnTouchEnd() {
		if (!touchDeactivated) {
			BonusManager.ActivateButton(IndexBonus);
		}

		if (changeMaterialOnTouch) {
			rendererComponent.material = upMaterial;
		}
	}

	private void OnTouchBegin() {
		if (changeMaterialOnTouch) {
			rendererComponent.material = downMaterial;
		}
	}

	/// <summary>
	/// A cancelled touch only restores the material and never activates the bonus.
	/// </summary>
	private void OnTouchCancel() {
		if (changeMaterialOnTouch) {
			rendererComponent.material = upMaterial;
		}
	}

	private void OnDisplaceByAdHudChange() {
		ForceTouchUpdate();
	}

	private void ForceTouchUpdate() {
		if (forceInputTouchZoneUpdate && m_rInputTouch != null) {
			m_rInputTouch.ForceTouchZoneUpdate();
		}
	}
}
