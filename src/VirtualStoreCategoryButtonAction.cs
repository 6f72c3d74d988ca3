using UnityEngine;

/** Button that brings the player to its category. **/
[AddComponentMenu("VirtualStore/VirtualStoreCategoryButtonAction")]
public class VirtualStoreCategoryButtonAction : gkActionBase
{
    private VirtualStoreCategory m_rCategory = null;
    #region gkActionBase
    /// <summary>
    /// m_rCategory stays null until SetCategory is called, which VirtualStoreCategoryView does when
    /// it is bound.
    /// </summary>
    protected override void ActionBegin()
    {
        VirtualStoreManager.GoToCategory(m_rCategory);
		TerminateAction ();
    }
    #endregion
    #region Public Setter

    /** Specify the category that this button is associated to. **/
    public void SetCategory(VirtualStoreCategory a_rCategory)
    {
        m_rCategory = a_rCategory;
    }
    #endregion
}
