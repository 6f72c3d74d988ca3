/*
 * Lists the selected category's items in the item selector and keeps their visuals in sync with
 * store state. When the ItemSelector menu begins, it activates itself, has the filler lay out one
 * GUI per item and hands each item view its item, then swaps its begin handler for an end handler.
 * Ending the menu deactivates it and swaps back, so only one of the two handlers is registered at
 * a time. Each LateUpdate walks the laid-out views and sets the bought, equipped and
 * price-visibility state by item type, and description toggles are broadcast to the item views
 * through onToggleItemDescription.
 */
using UnityEngine;
using System.Collections.Generic;

[AddComponentMenu("VirtualStore/View/VirtualStoreItemSelectorView")]
public class VirtualStoreItemSelectorView : MonoBehaviour
{
    #region Delegates
    /// <summary>
    /// Receives the item view being toggled and whether its description should open.
    /// </summary>
    public delegate void ToggleItemDescriptionHandler( VirtualStoreItemView a_rItemView, bool a_bActive );
    #endregion
    #region Events
    public VirtualStoreManager.VirtualStoreManagerHandler   onStoreItemSelectorBegin;
    /// <summary>
    /// Raised by ToggleDescription; each item view subscribes and compares the passed view with
    /// itself.
    /// </summary>
    public ToggleItemDescriptionHandler                     onToggleItemDescription;
    #endregion
    #region Public
    /// <summary>
    /// Creates and positions the per-item GUIs; its laid-out list is read in OnMenuBegin and on
    /// every frame.
    /// </summary>
    public    gkGUILayoutFiller   itemFiller;
    /// <summary>
    /// Paired materials chosen by SetBoughtState: the True set for bought or used items, the False
    /// set otherwise.
    /// </summary>
    public  Material    materialBoughtStateTrue;
    public  Material    materialBoughtStateFalse;
    public  Material    materialTitleBoughtStateTrue;
    public  Material    materialTitleBoughtStateFalse;
    public  Material    materialDescriptionBoughtStateTrue;
    public  Material    materialDescriptionBoughtStateFalse;
    /// <summary>
    /// Applied to each item's equipped-state renderer every frame, whatever the item type.
    /// </summary>
    public  Material    materialEquippedStateTrue;
    public  Material    materialEquippedStateFalse;
    #endregion
    #region Private
    /// <summary>
    /// Both components are taken from this GameObject in Awake, so they must sit on it.
    /// </summary>
    private gkGUILayout m_rLayout;
    private gkGUITransform m_rGUITransform;
    #endregion
    #region MonoBehaviour
    private void Awake()
    {
        // Subscribes only to the ItemSelector slot, so this view refills only on transitions into
        // that menu.
        VirtualStoreManager.onMenuBegin[ (int)VirtualStoreManager.EVirtualStoreMenu.ItemSelector ] += OnMenuBegin;
        m_rGUITransform = GetComponent<gkGUITransform>();
        m_rLayout = GetComponent<gkGUILayout>();
    }
    #endregion
    #region Methods
    private void OnMenuBegin()
    {
        // Activates only this object; item views are activated one by one below.
        gameObject.active = true;
        m_rGUITransform.UpdateGUIScrolling();
        // Going from ItemSelector to ItemSelector again first runs OnMenuEnd, which re-registers
        // this handler, so a newly chosen category still refills the list.
        VirtualStoreManager.onMenuBegin[ (int)VirtualStoreManager.EVirtualStoreMenu.ItemSelector ] -= OnMenuBegin;
        VirtualStoreManager.onMenuEnd[ (int)VirtualStoreManager.EVirtualStoreMenu.ItemSelector ] += OnMenuEnd;
        
        var l_rItems = new List<VirtualStoreItem>();
        // GrabItems fills the list by ref, and the filler then makes one GUI per item, so 5 items
        // give 5 laid-out GUIs.
        VirtualStoreManager.GrabSelectedCategory().GrabItems(ref l_rItems);
        itemFiller.FillGUILayout(l_rItems.Count);
        // The index advances only on GUIs that carry an item view, so the n-th item view gets the
        // n-th item; this relies on there being no more item views than items.
        int l_iIndex = 0;
        var l_rLayoutList = new List<gkGUITransform>();
        itemFiller.GrabLaidOutGUIs(ref l_rLayoutList);
        foreach (var item in l_rLayoutList)
        {
            var l_rItemView = item.GetComponent<VirtualStoreItemView>();
            if (l_rItemView != null)
            {
                // Views hidden earlier, such as sequence items hidden by UpdateView, are
                // reactivated before their item is set.
                if (!l_rItemView.gameObject.active)
                    l_rItemView.gameObject.SetActiveRecursively(true);
                l_rItemView.SetItem(l_rItems[l_iIndex]);
                l_iIndex++;
            }
        }
		// The layout is marked dirty once, after every item is set, so it is rebuilt with the new
		// sizes.
		m_rLayout.SetLayoutDirty();
    }
    private void OnMenuEnd()
    {
        // Deactivation is recursive and so also hides every item view.
        gameObject.SetActiveRecursively(false);
        VirtualStoreManager.onMenuEnd[ (int)VirtualStoreManager.EVirtualStoreMenu.ItemSelector ] -= OnMenuEnd;
        VirtualStoreManager.onMenuBegin[ (int)VirtualStoreManager.EVirtualStoreMenu.ItemSelector ] += OnMenuBegin;
    }
    private void LateUpdate()
    {
        UpdateView();
    }
    /// <summary>
    /// Broadcasts first so every item view can open or close its description, then asks the GUI
    /// transform to focus the toggled view, whose size has just changed.
    /// </summary>
    public void ToggleDescription( VirtualStoreItemView a_rItemView, bool a_bActive )
    {
        if (onToggleItemDescription != null)
        {
            onToggleItemDescription(a_rItemView, a_bActive);
        }
        m_rGUITransform.RequestFocus(a_rItemView.GetComponent<gkGUITransform>());
    }
    /// <summary>
    /// Swaps the bought-state, title and description rectangle materials together, so the three
    /// always match.
    /// </summary>
    private void SetBoughtState(VirtualStoreItemView a_rItemView, bool a_bBought)
    {
        if (a_bBought)
        {
            a_rItemView.itemBoughtStateRenderer.material = materialBoughtStateTrue;
            a_rItemView.ItemTitleRectangleRenderer.material = materialTitleBoughtStateTrue;
            a_rItemView.ItemDescriptionRectangle.material = materialDescriptionBoughtStateTrue;
        }
        else
        {
            a_rItemView.itemBoughtStateRenderer.material = materialBoughtStateFalse;
            a_rItemView.ItemTitleRectangleRenderer.material = materialTitleBoughtStateFalse;
            a_rItemView.ItemDescriptionRectangle.material = materialDescriptionBoughtStateFalse;
        }
    }
    /// <summary>
    /// Runs every LateUpdate and reads store state again, so a purchase or use shows up without any
    /// notification.
    /// </summary>
    private void UpdateView()
    {
        var l_rLayoutList = new List<gkGUITransform>();
        itemFiller.GrabLaidOutGUIs(ref l_rLayoutList);
        foreach (var transform in l_rLayoutList)
        {
            var l_rItemView = transform.GetComponent<VirtualStoreItemView>();
            if (l_rItemView != null)
            {
                var l_rItem = l_rItemView.GrabItem();
                if (l_rItem != null)
                {
                    switch (l_rItem.type)
                    {
                        case VirtualStoreItem.EItemType.Expendable:
                            // Money packs look bought only after being used at least once, and
                            // every other expendable always looks bought. Usage is looked up by
                            // display name here, while purchases below use the identifier.
                            if (l_rItem.isAMoneyPack)
                            {
                                if (VirtualStore.HasItemBeenUsedAtLeastOnce(l_rItem.name))
                                    SetBoughtState(l_rItemView, true);
                                else
                                    SetBoughtState(l_rItemView, false);
                            }
                            else
                            {
                                SetBoughtState(l_rItemView, true);
                            }
                            break;
                        case VirtualStoreItem.EItemType.Permanent:
                            // Bought permanent items hide their price and use the bought
                            // materials.
                            if (VirtualStore.HasItemBeenBought(l_rItem.identifier))
                            {
                                l_rItemView.itemPrice.SetActiveRecursively(false);
                                SetBoughtState(l_rItemView, true);
                            }
                            else
                            {
                                l_rItemView.itemPrice.SetActiveRecursively(true);
                                SetBoughtState(l_rItemView, false);
                            }
                            break;
                        case VirtualStoreItem.EItemType.Sequence:
                            // A sequence item stays visible up to one step past its group's
                            // current index. With a current index of 2, items 0 to 3 show and item
                            // 4 is hidden.
                            if (l_rItem.sequenceIndex > VirtualStore.GetCurrentSequenceIndex(l_rItem.groupName) + 1)
                            {
                                // Acts only when the state changes, so the GUI is not dirtied
                                // every frame.
                                if (l_rItemView.gameObject.active)
                                {
                                    l_rItemView.gameObject.SetActiveRecursively(false);
                                    l_rItemView.GetComponent<gkGUITransform>().SetDirtyGUI();
                                }
                            }
                            else
                            {
                                if (!l_rItemView.gameObject.active)
                                {
                                    // A newly revealed item starts with its description closed,
                                    // its GUI updated at once and the list layout marked for
                                    // rebuild, so that it takes up space.
                                    l_rItemView.gameObject.SetActiveRecursively(true);
                                    l_rItemView.itemDescription.SetActiveRecursively(false);
                                    l_rItemView.GetComponent<gkGUITransform>().ForceUpdateGUI();
                                    l_rItemView.GetComponent<gkGUITransform>().SetDirtyGUI();
                                    m_rLayout.SetLayoutDirty();
                                }
                                if (VirtualStore.HasItemBeenBought(l_rItem.identifier))
                                {
                                    l_rItemView.itemPrice.SetActiveRecursively(false);
                                    SetBoughtState(l_rItemView, true);
                                }
                                else
                                {
                                    l_rItemView.itemPrice.SetActiveRecursively(true);
                                    SetBoughtState(l_rItemView, false);
                                }
                            }
                            break;
                        case VirtualStoreItem.EItemType.Toggle:
                            if (VirtualStore.HasItemBeenBought(l_rItem.identifier))
                            {
                                l_rItemView.itemPrice.SetActiveRecursively(false);
                                SetBoughtState(l_rItemView, true);

                            }
                            else
                            {
                                l_rItemView.itemPrice.SetActiveRecursively(true);
                                SetBoughtState(l_rItemView, false);
                            }
                            break;
                        case VirtualStoreItem.EItemType.Action:
                            // Action items never show a price; whether they look bought depends on
                            // whether they have been used at least once.
                            l_rItemView.itemPrice.SetActiveRecursively(false);
                            if (VirtualStore.HasItemBeenUsedAtLeastOnce(l_rItem.name))
                            {
                                SetBoughtState(l_rItemView, true);
                            }
                            else
                            {
                                SetBoughtState(l_rItemView, false);
                            }
                            break;
                    }
                    // Equipped state is applied to every item type, separately from the switch
                    // above.
                    if (VirtualStore.IsItemEquipped(l_rItem.identifier, l_rItem.groupName))
                    {
                        l_rItemView.itemEquippedStateRenderer.material = materialEquippedStateTrue;
                    }
                    else
                    {
                        l_rItemView.itemEquippedStateRenderer.material = materialEquippedStateFalse;
                    }
                }
            }
        }
    }
    #endregion

}
