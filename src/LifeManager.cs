using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Shows one HUD container per possible life, lit for remaining lives. DecreaseLife returns true
/// only on the call that reaches zero, and false once already at zero.
/// </summary>
public class LifeManager : MonoBehaviour {

    //--- Public Variables ---

    // Life container variables.
    public GameObject lifeContainerPrefab;        // Life prefab.
    public float lifeContainerDepth;                // Instanciated life container depth.
    public gkGUIVector2 firstLifeContainerPosition;    // First life container position.
    public gkGUIVector2 offsetBetweenLifeContainer;    // Offset between life containers.

    //--- Private Variables --- 

    // System variables
    private const int mc_iInitialLife = 3;
    private Camera m_rHUDCamera;

    // Life containers informations.
    private int m_iNumberOfLifeContainers;                    // Number of life containers;
    private List<GameObject> m_oLifeContainersGameObjects = new List<GameObject>();        // List containing the spawned life containers.

    /// <summary>
    /// Set by AskForPositionUpdate and consumed in Update, so several requests in one frame
    /// reposition only once.
    /// </summary>
    private bool m_bRepositionLifeContainers = false;        // Update life container position ?

    // Life management
    private int m_iNbLife;
    /// <summary>
    /// PositionLifeContainers reads this, so it must be refreshed from the camera before any
    /// positioning.
    /// </summary>
    private Rect m_oViewportRectangle;                        // Camera's viewport in pixel.

    //--- Life containers management ---
    private void Awake()
    {
        // Must stay paired with the unsubscribe in OnDestroy, or the static event keeps calling a
        // destroyed component.
        VirtualStoreManager.onClose += OnStoreClose;
    }

    private void OnDestroy()
    {
        VirtualStoreManager.onClose -= OnStoreClose;
    }

    //--- Initialisation ---
    public void Start()
    {
        // Setup the camera.
        m_rHUDCamera = Camera.main;

        // Update the activity and the position of the life containers.
        UpdateLifeContainers();

        // Number of life.
        m_iNbLife = m_iNumberOfLifeContainers;
    }

    // Function used to reset the component.
    public void ResetComponent()
    {
        // Number of life.
        m_iNbLife = m_iNumberOfLifeContainers;

        // Update the life containers activity.
        UpdateLifeActivity();
    }

    //--- Exterior functions ---

    // Exterior function used to decrease the number of life.
    public bool DecreaseLife()
    {
        // If there is at least 1 life.
        if (m_iNbLife > 0)
        {
            // Decrease the number of life.
            m_iNbLife--;

            // Update the activity of the life containers.
            UpdateLifeActivity();

            // Check if the player has lost, return true
            // if the number of life is 0.
            if (m_iNbLife <= 0)
                return true;
        }
        
        // Otherwise, return false.
        return false;
    }

    // Exterior function used to increase the life.
    public void IncreaseLife()
    {
        // Check if the player has full life.
        if (m_iNbLife < m_iNumberOfLifeContainers)
        {
            // Increase the life.
            ++m_iNbLife;

            // Update the life containers.
            UpdateLifeActivity();
        }
    }

    //--- Update ---
    public void Update()
    {
        // Update life container position.
        if (m_bRepositionLifeContainers)
        {
            // Cleared before repositioning so a request made during the reposition is kept for the
            // next frame.
            m_bRepositionLifeContainers = false;
            RepositionLifeContainers();
        }
    }

    //--- Virtual Store Callbacks ---
    void OnStoreClose()
    {
        // Containers are rebuilt first so the visibility pass covers newly spawned ones.
        UpdateLifeContainers();
        UpdateLifeActivity();
    }

    //--- Update the activity and the position of the containers ---

    // Function used to update the activity of the life containers.
    private void UpdateLifeActivity()
    {
        // For the nbLife first containers, put it to activ.
        GameObject rLifeContainer;
        // The first m_iNbLife containers are lit, which needs m_iNbLife no larger than the list
        // count.
        for (int i = 0; i < m_iNbLife; ++i)
        {
            rLifeContainer = m_oLifeContainersGameObjects[i];
            // Life material to activ.
            rLifeContainer.transform.GetChild(0).renderer.enabled = true;
        }

        // For the last containers, put it to inactiv.
        for (int i = m_iNbLife; i < m_iNumberOfLifeContainers; ++i)
        {
            rLifeContainer = m_oLifeContainersGameObjects[i];
            // Life material to inactiv.
            rLifeContainer.transform.GetChild(0).renderer.enabled = false;
        }
    }

    // Function used to update the position of a life container.
    private void PositionLifeContainers(GameObject a_rLifeContainer, int a_iLifeContainerIndex)
    {
        // Get the position of the life container (the origin is the first
        // life container and we add the life container index multiplied by offset).
        Vector3 oPosition = (firstLifeContainerPosition.GetViewportPointInPixel(m_oViewportRectangle) + offsetBetweenLifeContainer.GetViewportSizeInPixel(m_oViewportRectangle) * a_iLifeContainerIndex);
        // Set the depth of the life container.
        oPosition.z = lifeContainerDepth;

        // Update the position of the life container.
        a_rLifeContainer.transform.position = m_rHUDCamera.ScreenToWorldPoint(oPosition);
    }

    //--- Update the number and the position of the containers ---

    // Function used to update the number of life containers.
    private void UpdateNumberOfLifeContainers()
    {
        // Purchased container upgrades plus the 3 initial lives. A sequence index of 2 gives 5
        // containers.
        m_iNumberOfLifeContainers = VirtualStore.GetCurrentSequenceIndex("LifeContainer") + mc_iInitialLife;
    }

    public void AskForPositionUpdate()
    {
        m_bRepositionLifeContainers = true;
    }

    // Function used to update the position of the life containers.
    private void RepositionLifeContainers()
    {
        // get the camera's pixelRect.
        m_oViewportRectangle = m_rHUDCamera.pixelRect;

        // For each life container.
        int i = 0;
        // The list position is the slot index, so container i sits at the first position plus i
        // offsets.
        foreach (GameObject rLifeContainer in m_oLifeContainersGameObjects)
        {
            // Update the position of the life container.
            PositionLifeContainers(rLifeContainer, i);
            ++i;
        }
    }

    // Function used to update the life containers.
    private void UpdateLifeContainers()
    {
        // Update the number of life containers.
        UpdateNumberOfLifeContainers();

        int iNewNumberOfLifeContainers = m_iNumberOfLifeContainers;
        // Taken from the list because m_iNumberOfLifeContainers was just overwritten with the new
        // count.
        int iOldNumberOfLifeContainers = m_oLifeContainersGameObjects.Count;
        GameObject rLifeContainerGO;

        // Shrinking trims from the end. Entries already destroyed are skipped but still removed
        // from the list.
        if (iOldNumberOfLifeContainers > iNewNumberOfLifeContainers)
        {
            // Destroy the useless life containers.
            for (int i = iOldNumberOfLifeContainers - 1; i >= iNewNumberOfLifeContainers; --i)
            {
                rLifeContainerGO = m_oLifeContainersGameObjects[i];
                if (rLifeContainerGO != null)
                {
                    Destroy(m_oLifeContainersGameObjects[i]);
                }
            }
            m_oLifeContainersGameObjects.RemoveRange(iNewNumberOfLifeContainers, iOldNumberOfLifeContainers - iNewNumberOfLifeContainers);
        }
        else if (iOldNumberOfLifeContainers < iNewNumberOfLifeContainers)
        {
            // Camera's viewport.
            m_oViewportRectangle = m_rHUDCamera.pixelRect;

            // Instanciate new life containers.
            for (int i = iOldNumberOfLifeContainers; i < iNewNumberOfLifeContainers; ++i)
            {
                // Instanciate the life container.
                rLifeContainerGO = Instantiate(lifeContainerPrefab, Vector3.zero, Quaternion.identity) as GameObject;
                // Make it a child of the HUD camera in order to make it move with the camera movement.
                rLifeContainerGO.transform.parent = m_rHUDCamera.transform;
                // Update its position.
                PositionLifeContainers(rLifeContainerGO, i);
                // Add it to the list.
                m_oLifeContainersGameObjects.Add(rLifeContainerGO);
            }
        }
    }
}
