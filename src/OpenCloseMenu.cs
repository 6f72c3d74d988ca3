using UnityEngine;
using System.Collections.Generic;

/** This behaviour must be on the store menu. **/
[AddComponentMenu("Beaver/OpenCloseMenu")]
public class OpenCloseMenu : MonoBehaviour
{
    /// <summary>
    /// Chooses the store state in which the listed objects are shown. The two values are exact
    /// opposites.
    /// </summary>
    public enum EActivationMode
    {
        ActivateOnOpenDeactivateOnClose,
        DeactivateOnOpenActivateOnClose,
    }

    #region Public Attributs
    /** List of game object to activate or deactivate regarding if the store is open. **/
    public List<GameObject> m_rObjectToActivates = new List<GameObject>();
    /** Apply the activation statement recursively to the children of the game object or only to the game object itself. **/
    public bool isRecursive = false;
    /** Whether the objects are activated when the store is open and deactivated when it is closed, or the opposite. **/
    public EActivationMode activationMode;
    #endregion

    #region MonoBehaviour
    /// <summary>
    /// Subscribes to static store events. The matching removal in OnDestroy stops the static events
    /// from holding this component after it is destroyed.
    /// </summary>
    private void Awake()
    {
        VirtualStoreManager.onOpen += OnStoreOpen;
        VirtualStoreManager.onClose += OnStoreClose;
    }

    private void OnDestroy()
    {
        VirtualStoreManager.onOpen -= OnStoreOpen;
        VirtualStoreManager.onClose -= OnStoreClose;
    }
    #endregion

    #region Handlers
    /** Handler for when the store is open. **/
    public void OnStoreOpen()
    {
        // Every entry must still exist, because nothing in this class removes destroyed objects
        // from the list.
        foreach (GameObject rObjectToActivate in m_rObjectToActivates)
        {
            // In recursive mode the whole child hierarchy is set. Otherwise only the listed
            // object's own active flag changes.
            if (isRecursive == true)
            {
                switch (activationMode)
                {
                    case EActivationMode.ActivateOnOpenDeactivateOnClose:
                        rObjectToActivate.SetActiveRecursively(true);
                        break;
                    case EActivationMode.DeactivateOnOpenActivateOnClose:
                        rObjectToActivate.SetActiveRecursively(false);
                        break;
                }
            }
            else
            {
                switch (activationMode)
                {
                    case EActivationMode.ActivateOnOpenDeactivateOnClose:
                        rObjectToActivate.active = true;
                        break;
                    case EActivationMode.DeactivateOnOpenActivateOnClose:
                        rObjectToActivate.active = false;
                        break;
                }
            }
        }
    }

    /** Handle for when the store is close. **/
    private void OnStoreClose()
    {
        // Mirror of OnStoreOpen. Each mode applies the state opposite to the one set on open.
        foreach (GameObject rObjectToActivate in m_rObjectToActivates)
        {
            if (isRecursive == true)
            {
                switch (activationMode)
                {
                    case EActivationMode.ActivateOnOpenDeactivateOnClose:
                        rObjectToActivate.SetActiveRecursively(false);
                        break;
                    case EActivationMode.DeactivateOnOpenActivateOnClose:
                        rObjectToActivate.SetActiveRecursively(true);
                        break;
                }
            }
            else
            {
                switch (activationMode)
                {
                    case EActivationMode.ActivateOnOpenDeactivateOnClose:
                        rObjectToActivate.active = false;
                        break;
                    case EActivationMode.DeactivateOnOpenActivateOnClose:
                        rObjectToActivate.active = true;
                        break;
                }
            }
        }
    }
    #endregion
}
