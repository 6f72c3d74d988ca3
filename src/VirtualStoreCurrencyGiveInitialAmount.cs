/*
 * An action that grants the initial currency amount when it begins, then ends immediately.
 */
using UnityEngine;

[AddComponentMenu("VirtualStore/VirtualStoreCurrencyGiveInitialAmount")]
public class VirtualStoreCurrencyGiveInitialAmount : gkActionBase
{
    #region Protected
    protected override void ActionBegin()
    {
        VirtualStoreCurrency.GiveInitialCurrencyAmount();
        TerminateAction();
    }
    #endregion
}
