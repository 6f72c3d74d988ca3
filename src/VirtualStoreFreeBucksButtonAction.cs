/*
 * An action that opens the offer wall through gkTapjoyManager when it begins, then ends at once.
 */
using UnityEngine;

[AddComponentMenu("VirtualStore/VirtualStoreFreeBucksButtonAction")]
public class VirtualStoreFreeBucksButtonAction : gkActionBase
{
    #region Protected
    protected override void ActionBegin()
    {
        gkTapjoyManager.ShowOfferWall();
        TerminateAction();
    }
    #endregion
}
