/*
 * An action on an item that toggles the item's description. It plays the open or close sound based
 * on the description's current state, then asks the enclosing selector view to set the opposite
 * state. Start finds the item view among this object's parents and the selector among the item
 * view's parents.
 */
using UnityEngine;

[AddComponentMenu("VirtualStore/Action/VirtualStoreItemToggleDescription")]
public class VirtualStoreItemToggleDescription : gkActionBase
{
    #region Private
    private VirtualStoreItemSelectorView    m_rItemSelectorView;
    private VirtualStoreItemView            m_rItemView;
    #endregion
    #region gkActionBase
    protected override void Start()
    {
        base.Start();
        m_rItemView = gkUtilityComponent.TryGrabComponentInParents<VirtualStoreItemView>(gameObject);
        m_rItemSelectorView = gkUtilityComponent.TryGrabComponentInParents<VirtualStoreItemSelectorView>(m_rItemView.gameObject);
    }
    protected override void ActionBegin()
    {
        if (m_rItemView.itemDescription.active)
            VirtualStoreManager.PlayItemDescriptionCloseSound();
        else
            VirtualStoreManager.PlayItemDescriptionOpenSound();
        // The active state is read again before ToggleDescription changes it, so the sound and the
        // new state agree.
        m_rItemSelectorView.ToggleDescription(m_rItemView, !m_rItemView.itemDescription.active);
        TerminateAction();
    }
    #endregion
}
