/*
 * Shows or hides its own game object and children each time any store menu begins, listening on
 * the shared All slot of the menu-begin event array.
 */
using UnityEngine;

/** Shows the buy bucks button, except while the bucks category is displayed. **/
[AddComponentMenu("VirtualStore/View/VirtualStoreBuyBucksButtonView")]
public class VirtualStoreBuyBucksButtonView : MonoBehaviour 
{
    #region MonoBehaviour
    private void Awake()
    {
        VirtualStoreManager.onMenuBegin[(int)VirtualStoreManager.EVirtualStoreMenu.All] += OnMenuBegin;
    }

    private void OnDestroy()
    {
        VirtualStoreManager.onMenuBegin[(int)VirtualStoreManager.EVirtualStoreMenu.All] -= OnMenuBegin;
    }

    private void OnMenuBegin()
    {
        // With no current menu, visibility is left as it is.
        if (VirtualStoreManager.currentMenu == VirtualStoreManager.EVirtualStoreMenu.None)
        {
            return;
        }

        // Hidden only while the item selector shows the Get Bucks category; every other menu shows
        // it.
        if (VirtualStoreManager.currentMenu == VirtualStoreManager.EVirtualStoreMenu.ItemSelector &&
            VirtualStoreManager.GrabSelectedCategory().name == "Get Bucks")
        {
            if (gameObject.active == true)
            {
                gameObject.SetActiveRecursively(false);
            }
        }
        else
        {
            if (gameObject.active == false)
            {
                gameObject.SetActiveRecursively(true);
            }
        }
    }
    #endregion
}
