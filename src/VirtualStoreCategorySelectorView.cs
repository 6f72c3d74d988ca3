using UnityEngine;
using System.Collections.Generic;

/** View for the virtual store categories. **/
[AddComponentMenu("VirtualStore/View/VirtualStoreCategorySelectorView")]
public class VirtualStoreCategorySelectorView : MonoBehaviour
{
    #region Public Attributes
    /** Layout filler that disposes the categories IGUIs. **/
    public gkGUILayoutFiller categoryFiller = null;

    /** Displayed when the category selector view is active to give some feeling of change of context. **/
    public GameObject backgroundRendererGameObject = null;


    #endregion

    #region MonoBehaviour
    private void Awake()
    {
        // Only begin is subscribed at first. Begin and end then swap subscriptions, so only the
        // next expected event is handled.
        VirtualStoreManager.onMenuBegin[(int)VirtualStoreManager.EVirtualStoreMenu.CategorySelector] += OnMenuBegin;

        m_rLayout = GetComponent<gkGUILayout>();
    }

    private void OnDestroy()
    {
        VirtualStoreManager.onMenuBegin[(int)VirtualStoreManager.EVirtualStoreMenu.CategorySelector] -= OnMenuBegin;
        // Both are removed because either one may be subscribed at destruction. Removing an absent
        // handler does nothing.
        VirtualStoreManager.onMenuEnd[(int)VirtualStoreManager.EVirtualStoreMenu.CategorySelector] -= OnMenuEnd;
    }

    private void Start()
    {
        //First populate the categories.
        List<VirtualStoreCategory> l_rCategories = new List<VirtualStoreCategory>();

        VirtualStore.GrabCategories(ref l_rCategories);
        // One layout slot per category. Views are bound in the order the filler returns them.
        categoryFiller.FillGUILayout(l_rCategories.Count);

        int l_iCategoryIndex = 0;
        VirtualStoreCategoryView l_rCategoryView = null;
        List<gkGUITransform> l_rTransforms = new List<gkGUITransform>();

        categoryFiller.GrabLaidOutGUIs(ref l_rTransforms);

        foreach (gkGUITransform l_rTransform in l_rTransforms)
        {
            l_rCategoryView = l_rTransform.GetComponent<VirtualStoreCategoryView>();
            // Transforms without a category view do not consume a category, so the index counts
            // only actual views.
            if (l_rCategoryView != null)
            {
                l_rCategoryView.SetCategory(l_rCategories[l_iCategoryIndex]);
                l_iCategoryIndex++;
            }
        }
        GetComponent<gkGUITransform>().ForceUpdateGUI();

        m_rLayout.UpdateLayout(true);
    }

    #endregion
    #region Handlers
    /** Handler for when category selector menu has begun. **/
    private void OnMenuBegin()
    {
        // Runs while the object is inactive, so this handler is what brings the view back.
        gameObject.SetActiveRecursively(true);

        //Update the handlers.
        VirtualStoreManager.onMenuBegin[(int)VirtualStoreManager.EVirtualStoreMenu.CategorySelector] -= OnMenuBegin;
        VirtualStoreManager.onMenuEnd[(int)VirtualStoreManager.EVirtualStoreMenu.CategorySelector] += OnMenuEnd;

        //Activates the background renderer.
        backgroundRendererGameObject.SetActiveRecursively(true);
    }

    /** Handler for when category selector menu has ended. **/
    private void OnMenuEnd()
    {
        // Hides the view and its background together. Begin is resubscribed so the next opening
        // shows them again.
        gameObject.SetActiveRecursively(false);

        //Update the handlers.
        VirtualStoreManager.onMenuEnd[(int)VirtualStoreManager.EVirtualStoreMenu.CategorySelector] -= OnMenuEnd;
        VirtualStoreManager.onMenuBegin[(int)VirtualStoreManager.EVirtualStoreMenu.CategorySelector] += OnMenuBegin;

        //Deactivates the background renderer.
        backgroundRendererGameObject.SetActiveRecursively(false);
    }
    #endregion

    #region Private Attributes
    /** Layout of the category selector. **/
    private gkGUILayout m_rLayout;
    #endregion
}
