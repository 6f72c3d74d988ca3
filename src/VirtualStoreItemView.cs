/*
 * Displays one store item in the selector list and manages its description panel. SetItem, called
 * by the selector view, fills in the title, price, description and icon and closes the
 * description; the selector reads the item back through GrabItem. Start finds the enclosing
 * selector view and subscribes to its events, and OnDestroy unsubscribes. A toggle broadcast opens
 * or closes this view's own description, and when another view opens its description, this one
 * closes its own, so toggling leaves at most one description open.
 */
using UnityEngine;

[AddComponentMenu("VirtualStore/View/VirtualStoreItemView")]
public class VirtualStoreItemView : MonoBehaviour 
{
    #region Public
    public TextMesh    itemTitleTextMesh;
    public TextMesh    itemPriceTextMesh;
    /// <summary>
    /// The coin icon shows only for prices in virtual currency; it is hidden for in-app purchases.
    /// </summary>
    public Renderer    itemPriceCoinIconRenderer;
    public TextMesh    itemDescriptionTextMesh;
    public Renderer    itemIconRenderer;
    public GameObject  itemPrice;
    public GameObject  itemDescription;
    public Renderer itemBoughtStateRenderer;
    public Renderer itemEquippedStateRenderer;
    public Renderer itemDescriptionOpenStateRenderer;
    /// <summary>
    /// The selector view swaps the materials on these two renderers to show bought state.
    /// </summary>
    public Renderer ItemTitleRectangleRenderer;
    public Renderer ItemDescriptionRectangle;
    public Material materialDescriptionOpen;
    public Material materialDescriptionClosed;
    #endregion
    #region Private
    /// <summary>
    /// Null until SetItem is called.
    /// </summary>
    private VirtualStoreItem m_rItem;
    private VirtualStoreItemSelectorView m_rItemSelectorView;
    #endregion
    #region MonoBehaviour
    private void Start()
    {
        m_rItemSelectorView = gkUtilityComponent.TryGrabComponentInParents<VirtualStoreItemSelectorView>(gameObject);
        m_rItemSelectorView.onStoreItemSelectorBegin += OnItemSelectorViewBegin;
        m_rItemSelectorView.onToggleItemDescription += OnToggleItemDescription;
    }
    private void OnDestroy()
    {
        if (m_rItemSelectorView != null)
        {
            m_rItemSelectorView.onStoreItemSelectorBegin -= OnItemSelectorViewBegin;
            m_rItemSelectorView.onToggleItemDescription -= OnToggleItemDescription;        
        }
    }
    #endregion
    #region Methods
    public void SetItem(VirtualStoreItem a_rItem)
    {
        m_rItem = a_rItem;
        itemTitleTextMesh.text = m_rItem.name;
        if (m_rItem.isInAppPurchase)
        {
            // In-app items show their preset price string unchanged.
            itemPriceTextMesh.text = m_rItem.inAppPurchasePrice;
            itemPriceCoinIconRenderer.enabled = false;
        }
        else
        {
            // Formats with grouping and no decimals, so 2500 shows as "2,500" in an en-US culture
            // and 9.6 rounds to "10".
            itemPriceTextMesh.text = string.Format("{0:#,0}", m_rItem.price);
            itemPriceCoinIconRenderer.enabled = true;
        }
        itemDescriptionTextMesh.text = m_rItem.description;
        // Reading renderer.material gives this renderer its own material instance, so the texture
        // change affects only this item.
        itemIconRenderer.material.mainTexture = m_rItem.icon;
        itemDescription.SetActiveRecursively( false );
        // The texts changed size, so the wrapper and GUI are marked dirty to be measured again.
        GetComponent<gkGUIWrap>().SetWrapperDirty();
        GetComponent<gkGUITransform>().SetDirtyGUI();
        UpdateDescriptionOpenningState( false );
    }
    public VirtualStoreItem GrabItem()
    {
        return (m_rItem);
    }
    private void OnItemSelectorViewBegin()
    {
        itemDescription.SetActiveRecursively(false);
    }
    private void OnToggleItemDescription( VirtualStoreItemView a_rItemView, bool a_bActive )
    {
        if (a_rItemView == this)
        {
            UpdateDescriptionOpenningState(a_bActive);
            itemDescription.SetActiveRecursively(a_bActive);
            GetComponent<gkGUIWrap>().SetWrapperDirty();
            // The parent list layout must be redone because this item's height changed.
            m_rItemSelectorView.GetComponent<gkGUILayout>().SetLayoutDirty();
            GetComponent<gkGUITransform>().SetDirtyGUI();
        }
        else
        {
            // Other views close their own description only when some view is opening one; a
            // broadcast that closes a description is ignored by the rest.
            if (a_bActive && itemDescription.active)
            {
                UpdateDescriptionOpenningState(false);
                itemDescription.SetActiveRecursively(false);
                GetComponent<gkGUIWrap>().SetWrapperDirty();
                m_rItemSelectorView.GetComponent<gkGUILayout>().SetLayoutDirty();
                GetComponent<gkGUITransform>().SetDirtyGUI();
            }
        }
    }
    private void UpdateDescriptionOpenningState( bool a_bActive )
    {
        if (a_bActive)
            itemDescriptionOpenStateRenderer.material = materialDescriptionOpen;
        else
            itemDescriptionOpenStateRenderer.material = materialDescriptionClosed;
    }
    #endregion
}
