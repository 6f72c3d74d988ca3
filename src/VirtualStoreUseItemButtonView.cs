using UnityEngine;

/** Use button in the description of an item: buys the item, or equips it when it is an owned toggle item. **/
[AddComponentMenu("VirtualStore/View/VirtualStoreUseItemButtonView")]
public class VirtualStoreUseItemButtonView : gkActionBase
{
    #region gkActionBase
    /** Handler called when the action starts. **/
    protected override void ActionBegin()
    {
        VirtualStoreItem l_rItem = gkUtilityComponent.TryGrabComponentInParents<VirtualStoreItemView>(gameObject).GrabItem();

        if (l_rItem.type == VirtualStoreItem.EItemType.Toggle && VirtualStore.HasItemBeenBought(l_rItem.identifier))
        {
            VirtualStore.EquipItem(l_rItem);
            VirtualStoreManager.PlayItemEquippedSound();
        }
        else
        {
            VirtualStore.BuyItem(l_rItem, OnPurchaseEnd);
        }
        TerminateAction();
    }
    #endregion

    #region Handlers
    /** Handler called when the purchase of the item is done. **/
    private void OnPurchaseEnd(bool a_bSuccess, VirtualStoreItem a_rItem)
    {
        if (a_bSuccess == true)
        {
            VirtualStoreManager.PlayPurchaseSuccessfulSound();
        }
    }
    #endregion
}
