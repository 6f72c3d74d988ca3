/*
 * Each frame, after updates, shows or hides the use-item button inside a store item's description
 * according to ownership. For permanent and sequence items the button hides once the stored
 * quantity is above zero; for toggle items it hides once the item is equipped in its group.
 * Expendable and action items leave the button as it is. The item view is found among the parents
 * and the button among the children in Awake.
 */
using UnityEngine;

[AddComponentMenu("VirtualStore/View/VirtualStoreItemDescriptionView")]
public class VirtualStoreItemDescriptionView : MonoBehaviour 
{
    #region Private
    private VirtualStoreUseItemButtonView   m_rUseItemButtonView;
    private VirtualStoreItemView            m_rItemView;
    #endregion
    #region MonoBehaviour
    private void Awake()
    {
        m_rItemView = gkUtilityComponent.TryGrabComponentInParents<VirtualStoreItemView>( gameObject );
        m_rUseItemButtonView = GetComponentInChildren<VirtualStoreUseItemButtonView>();
    }
    private void OnEnable()
    {
        if (m_rItemView.GrabItem() != null)
            return;
    }
    private void LateUpdate()
    {
        UpdateView();
    }
    #endregion
    #region Methods
    private void UpdateView()
    {
        // GrabItem returns null until SetItem has run, and the switch reads its type directly, so
        // an item must be assigned before the first LateUpdate.
        var l_rItem = m_rItemView.GrabItem();
        switch (l_rItem.type)
        {
            case VirtualStoreItem.EItemType.Expendable:
            break;
            case VirtualStoreItem.EItemType.Permanent:
                // A quantity above zero means the item is owned and the button is hidden: quantity
                // 1 hides it, quantity 0 shows it.
                if (VirtualStore.GetItemQuantity(l_rItem.identifier) > 0)
                    m_rUseItemButtonView.gameObject.SetActiveRecursively(false);
                else
                    m_rUseItemButtonView.gameObject.SetActiveRecursively(true);
            break;
            case VirtualStoreItem.EItemType.Sequence:
                if (VirtualStore.GetItemQuantity(l_rItem.identifier) > 0)
                    m_rUseItemButtonView.gameObject.SetActiveRecursively(false);
                else
                    m_rUseItemButtonView.gameObject.SetActiveRecursively(true);
                break;
            case VirtualStoreItem.EItemType.Toggle:
                // Equipped state is checked within the item's group, so equipping another item of
                // the group brings this button back.
                if (VirtualStore.IsItemEquipped(l_rItem.identifier, l_rItem.groupName))
                    m_rUseItemButtonView.gameObject.SetActiveRecursively(false);
                else
                    m_rUseItemButtonView.gameObject.SetActiveRecursively(true);
                break;
            case VirtualStoreItem.EItemType.Action:
                break;
        }
    }
    #endregion
}
