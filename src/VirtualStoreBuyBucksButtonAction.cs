using UnityEngine;

/** Controller of the BuyBucks Button. **/
[AddComponentMenu("VirtualStore/VirtualStoreBuyBucksButtonAction")]
public class VirtualStoreBuyBucksButtonAction : gkActionBase
{
    /** Handler called when the action starts. **/
    #region gkActionBase
    protected override void ActionBegin()
    {
        // Looks the category up by title, so a store folder must strip to "Get Bucks".
        VirtualStoreManager.GoToCategoryByName("Get Bucks");
		TerminateAction ();
    }
    #endregion
}
