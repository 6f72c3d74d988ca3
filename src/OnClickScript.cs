using UnityEngine;

/// <summary>
/// Sends a release on this object to the HUD manager. It can also swap between the up and down
/// materials while the object is held.
/// </summary>
public class OnClickScript : MonoBehaviour {

    public HUDManager Manager;
    public int IndexButton;

    /** If true the material of the object will be changed if the user touches the object. **/
    public bool changeMaterialOnTouch = false;
    /** Renderer of the current gameobject. **/
    public Renderer rendererComponent = null;
    /** The material which is used when we touch the game object. **/
    public Material downMaterial = null;
    /** The material which is used when we don't touch the game object. **/
    public Material upMaterial = null;
	
	
    #region Private attributes
    /** Input touch used to detect when and how the current gameobject is touched. **/
    private gkInputTouch m_rInputTouch = null;
    /** Update the menu in pause. **/
    private bool m_bUpdateInPause = false;
    #endregion

    #region Properties

    /** This function allow you to know if the component is updated when you are in pause and also to change this feature. **/
    public bool updateInPause
    {
        get { return m_bUpdateInPause; }
        set 
        { 
            // Setting the same value does nothing, so the touch input is updated only on a real
            // change.
            if (m_bUpdateInPause != value )
            {
                m_bUpdateInPause = value;
                // The touch input is null until Awake has built it.
                if (m_rInputTouch != null)
                {
                    m_rInputTouch.updateInPause = m_bUpdateInPause;
                }
            }
        }
    }
    #endregion
    #region MonoBehaviour
    private void Awake()
    {
        // The object is its own touch button. Handlers are attached here so the first touch is
        // already caught.
        m_rInputTouch = gkBuilderInputTouch.BuildButton(gameObject, gameObject);
        m_rInputTouch.onTouchEnd += OnTouchEnd;
        m_rInputTouch.onTouchBegin += OnTouchBegin;
        m_rInputTouch.onTouchCancel += OnTouchCancel;
        
        // When no renderer is assigned in the inspector, this object's own renderer is used.
        if (rendererComponent == null)
        {
            rendererComponent = renderer;
        }
        // Starts in the up material, so pressing shows a visible change.
        if (changeMaterialOnTouch == true)
        {
            rendererComponent.material = upMaterial;
        }
    }

    private void OnDestroy()
    {
        // Removes the handlers so the touch input no longer calls into a destroyed component.
        if (m_rInputTouch != null)
        {
            m_rInputTouch.onTouchEnd -= OnTouchEnd;
            m_rInputTouch.onTouchBegin -= OnTouchBegin;
            m_rInputTouch.onTouchCancel -= OnTouchCancel;
        }

    }
    #endregion
    #region Handlers

    /** Handler for when the user release the object with his finger. **/
    private void OnTouchEnd()
    {
		// A cancelled touch never reaches this handler, so it never activates the button.
		Manager.ActivateButton(IndexButton);
        if (changeMaterialOnTouch == true)
        {
            rendererComponent.material = upMaterial;
        }
    }

    /** Handler for when the user touch the object with his finger. **/
    private void OnTouchBegin()
    {
        if (changeMaterialOnTouch == true)
        {
            rendererComponent.material = downMaterial;
        }
    }

    /** Handler for when the user touchs the object and some one calls touchCancel function before releasing the object. **/
    private void OnTouchCancel()
    {
        if (changeMaterialOnTouch == true)
        {
            rendererComponent.material = upMaterial;
        }
    }
    #endregion
}
