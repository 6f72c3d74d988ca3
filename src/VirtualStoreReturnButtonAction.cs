using UnityEngine;

/** Button that brings the player back: from the items to the categories, from the categories out of the store. **/
[AddComponentMenu("VirtualStore/VirtualStoreReturnButtonAction")]
public class VirtualStoreReturnButtonAction : gkActionBase
{
    #region gkActionBase
    protected override void ActionBegin()
    {
        VirtualStoreManager.PlayStoreBackSound();
        if (VirtualStoreManager.currentMenu == VirtualStoreManager.EVirtualStoreMenu.ItemSelector)
        {
            VirtualStoreManager.GoToMenu(VirtualStoreManager.EVirtualStoreMenu.CategorySelector);
        }
        else if (VirtualStoreManager.currentMenu == VirtualStoreManager.EVirtualStoreMenu.CategorySelector)
        {
            VirtualStoreManager.CloseStore();
        }
        TerminateAction();
    }
    #endregion
}
