/*
 * Hides this button while the item selector shows the category named "Get Bucks" and shows it in
 * every other open store menu. The check runs again after each store menu transition.
 */
using UnityEngine;

[AddComponentMenu("VirtualStore/View/VirtualStoreFreeBucksButtonView")]
public class VirtualStoreFreeBucksButtonView : MonoBehaviour
{
    #region MonoBehaviour
    private void Awake()
    {
        // The All slot is raised on every GoToMenu call, including closing the store.
        VirtualStoreManager.onMenuBegin[ (int)VirtualStoreManager.EVirtualStoreMenu.All ] += OnMenuBegin;
    }
    void OnMenuBegin()
    {
        // With the store closed, the button keeps whatever state it had.
        if (VirtualStoreManager.currentMenu == VirtualStoreManager.EVirtualStoreMenu.None) return;
        if (VirtualStoreManager.currentMenu == VirtualStoreManager.EVirtualStoreMenu.ItemSelector &&
            (VirtualStoreManager.GrabSelectedCategory().name == "Get Bucks"))
        {
            // Testing the current state first avoids a recursive activation on each transition.
            if (gameObject.active)
                gameObject.SetActiveRecursively(false);
        }
        else
        {
            if (!gameObject.active)
                gameObject.SetActiveRecursively(true);
        }
    }
    #endregion
}
