using UnityEngine;

/** Activate the current game object when the virtual store is open. **/
[AddComponentMenu("VirtualStore/Action/VirtualStoreActivationOnOpen")]
public class VirtualStoreActivationOnOpen : MonoBehaviour
{
    /** If true the game object and all its children are activated when the store is open, otherwise only the game object itself. **/
    public bool isRecursive = false;

    #region MonoBehaviour
    /// <summary>
    /// Awake does not run on an inactive object, so the object must be active at load to subscribe.
    /// Nothing here deactivates it.
    /// </summary>
    private void Awake()
    {
        VirtualStoreManager.onOpen += OnStoreOpen;
    }

    private void OnDestroy()
    {
        VirtualStoreManager.onOpen -= OnStoreOpen;
    }
    #endregion
    #region Handlers
    /** Handler called when the store is open. **/
    private void OnStoreOpen()
    {
        if (isRecursive == true)
        {
            gameObject.SetActiveRecursively(true);
        }
        else
        {
            gameObject.active = true;
        }
    }
    #endregion
}
