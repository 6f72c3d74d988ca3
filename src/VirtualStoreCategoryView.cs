using UnityEngine;

/** Represent a category view. **/
[AddComponentMenu("VirtualStore/View/VirtualStoreCategoryView")]
public class VirtualStoreCategoryView : MonoBehaviour
{
    #region Public Attributes

    /** Where the title should be displayed. **/
    public gkGUITransform categoryTitleGUITransform = null;
    /** To display the category icon. **/
    public Renderer categoryIconRenderer = null;
    /** To display the category name. **/
    public TextMesh categoryNameTextMesh = null;
    /** To display the shadow effect of the category name. **/
    public TextMesh categoryNameFormatTextMesh = null;
    /** Category button action. **/
    public VirtualStoreCategoryButtonAction categoryButtonAction = null;

    #endregion
    #region Public Setter/Getter
    /**
     *  Specify the category that we want to display in this category view.
     *  @param : a_rCategory : Category to display.
     *  @return void.
     */
    public void SetCategory(VirtualStoreCategory a_rCategory)
    {
        // All four referenced components must be assigned. Renderer.material gives this renderer
        // its own material instance, so setting the icon texture leaves other renderers unchanged.
        m_rCategory = a_rCategory;

        //Update title.
        categoryNameTextMesh.text = m_rCategory.name;
        // The shadow copies the main text so both always read the same.
        categoryNameFormatTextMesh.text = categoryNameTextMesh.text;
        //Update button action.
        categoryButtonAction.SetCategory(m_rCategory);

        //Force updating title GUI transform.
        categoryTitleGUITransform.SetDirtyGUI();

        //Update icon.
        categoryIconRenderer.material.mainTexture = m_rCategory.icon;
    }
    #endregion

    #region Private Attributes
    /** Category linked to this view. **/
    private VirtualStoreCategory m_rCategory = null;
    #endregion
}
