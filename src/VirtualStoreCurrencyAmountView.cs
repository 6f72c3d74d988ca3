/*
 * Shows the current currency amount as grouped text, refreshed on enable and every frame. The GUI
 * container is marked dirty only when the text length changes, since only then can its width
 * change.
 */
using UnityEngine;

[AddComponentMenu("VirtualStore/View/VirtualStoreCurrencyAmountView")]
public class VirtualStoreCurrencyAmountView : MonoBehaviour
{
    #region Public
    public TextMesh    label;
    public gkGUITransform guiTransformTextContainer;
    #endregion
    #region Private
    /// <summary>
    /// Starts at -1, which no string length can match, so the first refresh always marks the
    /// container dirty.
    /// </summary>
    private int    m_iLastLabelLength = -1;
    #endregion
    #region MonoBehaviour
    private void OnEnable()
    {
        this.UpdateCurrencyView();
    }
    private void Update()
    {
        this.UpdateCurrencyView();
    }
    #endregion
    #region Methods
    private void UpdateCurrencyView()
    {
        if (label != null)
            label.text = string.Format("{0:#,0}", VirtualStoreCurrency.currencyAmount);
        if (label != null && guiTransformTextContainer != null)
        {
            int length = label.text.Length;
            if (m_iLastLabelLength != length)
            {
                m_iLastLabelLength = length;
                guiTransformTextContainer.SetDirtyGUI();
            }
        }
    }
    #endregion
}
