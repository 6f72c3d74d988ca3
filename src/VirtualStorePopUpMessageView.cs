/*
 * Puts each store pop-up message into a text mesh and clears it when a menu begins. The handlers
 * are added on Awake and removed on OnDestroy.
 */
using UnityEngine;

/** Shows the store's pop-up messages (such as "Not enough B-BUCKs ?!") until the next menu. **/
[AddComponentMenu("VirtualStore/View/VirtualStorePopUpMessageView")]
public class VirtualStorePopUpMessageView : MonoBehaviour
{
    #region Public
    public TextMesh message;
    #endregion
    #region MonoBehaviour
    private void Awake()
    {
        VirtualStoreManager.onPopUpMessage += OnPopUpMessage;
        VirtualStoreManager.onMenuBegin[ (int)VirtualStoreManager.EVirtualStoreMenu.All ] += OnMenuBegin;
    }
    private void OnDestroy()
    {
        // Removing them stops the static events from calling a destroyed view.
        VirtualStoreManager.onPopUpMessage -= OnPopUpMessage;
        VirtualStoreManager.onMenuBegin[ (int)VirtualStoreManager.EVirtualStoreMenu.All ] -= OnMenuBegin;
    }
    #endregion
    #region Handlers
    private void OnPopUpMessage(string a_rPopUpMessage)
    {
        message.text = a_rPopUpMessage;
    }
    private void OnMenuBegin()
    {
        message.text = string.Empty;
    }
    #endregion
}
