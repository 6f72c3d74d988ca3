using UnityEngine;

/** Controller for the virtual store currency. **/
[System.Serializable]
public class VirtualStoreCurrency
{
    #region Public Attributes
    /** Texture for the currency. **/
    public Texture currencyTexture = null;
    /** Amount of currency that a player will receive when the game the first time. **/
    public int initialCurrencyAmount = 5000;
    #endregion

    #region Public Setters/Getters
    /// <summary>
    /// The currency is stored as an item quantity, under "ItemQuantity_" plus this identifier.
    /// </summary>
    public static string currencyAmountIdentifier = "CurrencyAmount";
    /** Current amount of currency that the player has. **/
    public static int currencyAmount
    {
        // A player with nothing stored starts at 0.
        get { return gkPlayerPrefs.GetInt("ItemQuantity_" + currencyAmountIdentifier, 0); }
    }
    #endregion

    #region Initialization/Destroying Methods

    /** Awake method. **/
    public void Awake()
    {
        // The first instance becomes the singleton. A later one only logs an error.
        if (ms_oInstance == null)
        {
            ms_oInstance = this;
        }
        else
        {
            Debug.LogError(typeof(VirtualStoreCurrency) + " is a singleton class.\n You can't instanciate it more than once.");
        }
    }
    #endregion

    #region Static Methods

    /** Used to allocate the first currency amount. **/
    public static void GiveInitialCurrencyAmount()
    {
        // Does nothing before Awake has set the instance.
        if (ms_oInstance != null)
        {
            ms_oInstance._GiveInitialCurrencyAmount();
        }
    }

    /** Used to allocate the first currency amount. **/
    private void _GiveInitialCurrencyAmount()
    {
        // A one-time grant guarded by a stored flag. Once the flag is 1, later calls do nothing.
        if (gkPlayerPrefs.GetInt("HasReceivedInitialCurrencyAmount") == 0)
        {
            CreditCurrency(initialCurrencyAmount);
            gkEtceteraBinding.showAlertWithTitleMessageAndButton("Congratulations!", "You've just earned " + initialCurrencyAmount + " Beaver Bucks!\n Don't be shy, go take a look at the awesome items available in the store!", "OK");
            gkPlayerPrefs.SetInt("HasReceivedInitialCurrencyAmount", 1);
        }
    }

    /** 
     *  Deal the payment for the currency.
     *  @param a_iAmountOfCurrencyToSpent : Amount of virtual currency to spent.
     *  @return bool : True if can deal the payment, false if not enough currency.
     */
    public static bool SpendCurrency(int a_iAmountOfCurrencyToSpent)
    {
        int l_iCurrentCurrencyAmount = currencyAmount;

        // Spending exactly the balance is allowed. For example, 500 against a balance of 500
        // leaves 0 and returns true.
        if (a_iAmountOfCurrencyToSpent <= l_iCurrentCurrencyAmount)
        {
            gkPlayerPrefs.SetInt("ItemQuantity_" + currencyAmountIdentifier, l_iCurrentCurrencyAmount - a_iAmountOfCurrencyToSpent);
            return true;
        }

        return false;
    }

    /** 
     *  Credit a certain amount of currency to the player pocket.
     *  @param a_iAmountOfCurrencyToCredit : Amount of virtual currency to gain.
     *  @return int : Amount of currency after the update.
     */
    public static int CreditCurrency(int a_iAmountOfCurrencyToCredit)
    {
        int l_iNewCurrencyAmount = currencyAmount + a_iAmountOfCurrencyToCredit;
        // This literal key matches the getter only while currencyAmountIdentifier stays
        // "CurrencyAmount".
        gkPlayerPrefs.SetInt("ItemQuantity_CurrencyAmount", l_iNewCurrencyAmount);

        return l_iNewCurrencyAmount;
    }
    #endregion

    #region Private Attributes
    /** Singleton instance for this controller. **/
    private static VirtualStoreCurrency ms_oInstance;
    #endregion
}
