/*
 * Turns its game object into a touch button that reports IndexButton to a HUD manager when a touch
 * ends. Awake builds the touch handler and subscribes to its begin, end and cancel events, and
 * OnDestroy unsubscribes them. When changeMaterialOnTouch is set, those events swap the renderer
 * between downMaterial and upMaterial. Start, OnEnable and the ad-HUD displacement message each
 * ask the handler to recompute its touch zone. Any level load destroys the button.
 */
using UnityEngine;

public class StoreButtonScript : MonoBehaviour {
    
    public HUDManager Manager;
    
    public int IndexButton;
    
    public bool changeMaterialOnTouch = false;
    
    public Renderer rendererComponent;
    public Material downMaterial;
    public Material upMaterial;
    
    private gkInputTouch    m_rInputTouch = null;
    
    private bool m_bUpdateInPause = false;
    
    //  ------------------------------------------
    
    public bool updateInPause
    {
        // Only a changed value is stored and forwarded; if the handler does not exist yet, the
        // value is kept only in the field.
        set
        {
            if (m_bUpdateInPause != value)
            {
                m_bUpdateInPause = value;
                
                if (m_rInputTouch != null)
                {
                    m_rInputTouch.updateInPause = m_bUpdateInPause;
                }
            }
        }
        
        get { return m_bUpdateInPause; }
    }
    
    //  ------------------------------------------
    
    
	void Awake () 
    {
        m_rInputTouch = gkBuilderInputTouch.BuildButton(gameObject, gameObject);
        m_rInputTouch.onTouchEnd        += OnTouchEnd;
        m_rInputTouch.onTouchBegin      += OnTouchBegin;
        m_rInputTouch.onTouchCancel     += OnTouchCancel;
        
        // With no renderer assigned in the inspector, the object's own renderer is used, and every
        // material swap below depends on it.
        if (rendererComponent == null)
        {
            rendererComponent = renderer;
        }
        
        if (changeMaterialOnTouch)
        {
            // Starts in the released look, so the first touch begin has a visible change to make.
            rendererComponent.material = upMaterial;
        }
	}
    
    //  ------------------------------------------
    
    void Start () 
    {
        ForceTouchUpdate();
	}
    
    //  ------------------------------------------
    
    void OnLevelWasLoaded (int a_iLevelIndex) 
    {
        Destroy(gameObject);
    }

	//  ------------------------------------------
    
    void OnEnable ()
    {
        ForceTouchUpdate();
    }


    //  ------------------------------------------
    
    void OnDestroy ()
    {
        if (m_rInputTouch != null)
        {
            m_rInputTouch.onTouchEnd     -= OnTouchEnd;
            m_rInputTouch.onTouchBegin   -= OnTouchBegin;
            m_rInputTouch.onTouchCancel  -= OnTouchCancel;
        }
    }
    
    //  ------------------------------------------
    
    void OnTouchEnd ()
    {
        // Manager is used without a null check, so it must be assigned before the first touch
        // ends.
        Manager.ActivateButton(IndexButton);
        
        if (changeMaterialOnTouch)
        {
            rendererComponent.material = upMaterial;
        }
    }
    
    //  ------------------------------------------
    
    void OnTouchBegin ()
    {
        if (changeMaterialOnTouch)
        {
            rendererComponent.material = downMaterial;
        }
    }
    
    //  ------------------------------------------
    
    void OnTouchCancel ()
    {
        // A cancelled touch restores the up material without notifying the manager, so only a
        // completed touch activates the button.
        if (changeMaterialOnTouch)
        {
            rendererComponent.material = upMaterial;
        }
    }
    
    //  ------------------------------------------
    
    void OnDisplaceByAdHudChange ()
    {
        ForceTouchUpdate();
    }
    
    //  ------------------------------------------
    
    void ForceTouchUpdate () 
    {
        // Guarded because the handler only exists once Awake has built it.
        if (m_rInputTouch != null)
        {
            m_rInputTouch.ForceTouchZoneUpdate();
        }
    }
}
