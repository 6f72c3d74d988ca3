using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions; // Necessary to search in strings.

/** Represent a whole virtual store. **/
[System.Serializable]
public class VirtualStore
{
    #region Public Attributes
    /** Categories in the virtual store. Each category contains items available for sale. **/
    public List<VirtualStoreCategory> categories = new List<VirtualStoreCategory>();
    /** The relative path to the directory containing the virtual categories and items data. **/
    public string storeDirectory;
    /** Controller for the virtual store currency. **/
    public VirtualStoreCurrency virtualCurrency = null; 
    #endregion
    #region Delegate and Events
    /** Delegate for the purchasing procedures in the virtual store. **/
    public delegate void PurchaseHandler(bool a_bSuccess, VirtualStoreItem a_rPurchasedItem);
    #endregion
    #region Setup methods

    /** Awake method. **/
    public void Awake()
    {
        // The first instance becomes the singleton. A later one only logs an error and still runs
        // the rest of Awake.
        if (ms_oInstance == null)
        {
            ms_oInstance = this;
        }
        else
        {
            Debug.LogError(typeof(VirtualStore) + " is a singleton class.\n You can't instanciate it more than once.");
        }

        // The currency controller is set up before any currency can be spent through the store.
        virtualCurrency.Awake();

        UnlockDefaultItems();

        // This fills m_oInAppPurchaseItems, which the price request on the next line reads, so
        // this order must hold.
        LoadInAppPurchaseItems();
        _DownloadInAppPurchaseData();
    }

    /** 
     *  Imports the whole content of the virtual store. 
     *  @return void.
     */
    public void ImportStoreContent()
    {
        DirectoryInfo l_oStoreDir = null;

        //Clear current store content.
        categories.Clear();

        //Search and import the content of the store.
        l_oStoreDir = new DirectoryInfo(Application.dataPath + "/" + storeDirectory);

        // Folders with a numeric prefix are keyed by that index. Two folders with the same index
        // make Add throw.
        SortedList<int, VirtualStoreCategory> l_rSortedCategories = new SortedList<int, VirtualStoreCategory>();

        VirtualStoreCategory l_rCategory = null;
        int l_iFolderIndex = 0;
        string l_rCategoryGlobalPath = string.Empty;
        string l_rCategoryProjectRelativePath = string.Empty;
        string l_rCategoryName = string.Empty;

        // Folders without a prefix come first in directory order, then prefixed ones by index.
        // Example: "2_Hats", "Extras", "1_Skins" give Extras, Skins, Hats.
        foreach (DirectoryInfo l_oCategoryDir in l_oStoreDir.GetDirectories())
        {
            l_rCategory = new VirtualStoreCategory();

            l_rCategoryName = l_oCategoryDir.Name;
            l_rCategoryProjectRelativePath = storeDirectory + "/" + l_rCategoryName;
            l_rCategoryGlobalPath = Application.dataPath + "/" + l_rCategoryProjectRelativePath;
            l_rCategory.ImportContent(l_rCategoryGlobalPath, l_rCategoryProjectRelativePath, l_rCategoryName);
			
			// The index comes from the raw folder name, while the category's own name is the title
			// with the prefix stripped.
			l_iFolderIndex = ExtractIndexFromFolderName(l_rCategoryName);
			if(l_iFolderIndex >= 0)
			{
				l_rSortedCategories.Add(l_iFolderIndex, l_rCategory);
			}
			else
			{
            		this.categories.Add(l_rCategory);
			}
        }
		
		this.categories.AddRange(l_rSortedCategories.Values);
    }

    #endregion
    #region Static Helpers

    /** 
     *  Retrieve the category with the specified name.
     *  @return VirtualStoreCategory : Category found, null if no category could be found.
     */
    public static VirtualStoreCategory GetCategoryByName(string a_rCategoryName)
    {
        // Returns null until a store instance has run Awake.
        if (ms_oInstance != null)
        {
            return ms_oInstance._GetCategoryByName(a_rCategoryName);
        }

        return null;
    }

    /** Retrieve the category with the specified name in this store. **/
    private VirtualStoreCategory _GetCategoryByName(string a_rCategoryName)
    {
        // Matches the stripped title, not the folder name. The first match wins.
        return categories.Find(item => item.name == a_rCategoryName);
    }

    /** 
     *  Get the current index for a virtual store sequence.
     *  A store sequence is a set of items that can be gain in a specific order.
     *  @return int : The current sequence index, 0 being the first.
     */
    public static int GetCurrentSequenceIndex(string a_rSequenceGroupName)
    {
        // Returns 0 for a group that has never progressed.
        return gkPlayerPrefs.GetInt("CurrentSequenceIndex_" + a_rSequenceGroupName, 0);
    }

    /** 
     *  Check if the given item has been already bought.
     *  @return bool : True if the string is found, false if not found.
     */
    public static bool HasItemBeenBought(string a_rItemIdentifier)
    {
        // True while at least one unit is held, so a fully used item reads as not bought.
        return GetItemQuantity(a_rItemIdentifier) > 0;
    }

    /** 
     *  Retrieve the quantity of the specified item owned by the player.
     *  @param : a_rItemIdentifier : Identifyer of the item.
     *  @return int : The amount of items, 0 if not found.
     */
    public static int GetItemQuantity(string a_rItemIdentifier)
    {
        // Every item quantity, the currency included, shares the "ItemQuantity_" key prefix.
        return gkPlayerPrefs.GetInt("ItemQuantity_" + a_rItemIdentifier, 0);
    }

    /** 
     *  Use an item that was bought by the player.
     *  @param : a_rItemIdentifier : Identifyer of the item.
     *  @return int : The remaining amount of item quantity.
     */
    public static int UseItem(string a_rItemIdentifier)
    {
        int l_iCurrentItemQuantity = GetItemQuantity(a_rItemIdentifier);
        int l_iRemainingItemQuantity;

        // The quantity never goes below zero. When nothing is owned, nothing is written and 0 is
        // returned.
        if (l_iCurrentItemQuantity > 0)
        {
            l_iRemainingItemQuantity = l_iCurrentItemQuantity - 1;
            gkPlayerPrefs.SetInt("ItemQuantity_" + a_rItemIdentifier, l_iRemainingItemQuantity);
        }
        else
        {
            l_iRemainingItemQuantity = 0;
        }

        return l_iRemainingItemQuantity;
    }

    /** 
     *  Add an item that was bought by the player.
     *  @param : a_rItemIdentifier : Identifyer of the item.
     *  @return int : The new amount of item quantity.
     */
    public static int AddItem(string a_rItemIdentifier)
    {
        return AddItem(a_rItemIdentifier, 1);
    } //AddItem()

    /** 
     *  Add an item that was bought by the player.
     *  @param : a_rItemIdentifier : Identifyer of the item.
     *  @param : a_iQuantity : Amount of items to add.
     *  @return int : The new amount of item quantity.
     */
    public static int AddItem(string a_rItemIdentifier, int a_iQuantity)
    {
        int l_iCurrentItemQuantity = GetItemQuantity(a_rItemIdentifier);
        int l_iRemainingItemQuantity;

        // Zero or negative amounts change nothing and return the current quantity, so this cannot
        // remove items.
        if (a_iQuantity > 0)
        {
            l_iRemainingItemQuantity = l_iCurrentItemQuantity + a_iQuantity;
            gkPlayerPrefs.SetInt("ItemQuantity_" + a_rItemIdentifier, l_iRemainingItemQuantity);
        }
        else
        {
            l_iRemainingItemQuantity = l_iCurrentItemQuantity;
        }

        return l_iRemainingItemQuantity;
    }

    /** 
     *  Buy an item in the virtual store and execute its purchasing if possible with the virtual currency.
     *  @param : a_rItem : Item to buy.
     *  @return void.
     */
    public static void BuyItem(VirtualStoreItem a_rItem)
    {
        BuyItem(a_rItem, null);
    }

    /** 
     *  Notify that an item has been externally used.
     *  @param : a_rItem : Item that has been used.
     *  @return void.
     */
    public static void NotifyAnItemExternalUse(VirtualStoreItem a_rItem)
    {
        OnItemUse(a_rItem);
    }

    /** 
     *  Being called when an item has been used.
     *  @param : a_rItem : Item that has been used.
     *  @return void.
     */
    private static void OnItemUse(VirtualStoreItem a_rItem)
    {
        // Keyed by the item's name, while quantities are keyed by its identifier.
        gkPlayerPrefs.SetInt("ItemHasBeenUsed_" + a_rItem.name, 1);
    }

    /** 
     *  Buy an item in the virtual store and execute its purchasing if possible with the virtual currency.
     *  @param : a_rItem : Item to buy.
     *  @param : a_rPurchaseHandler : Handler that is being called once the purchasing procedure is done.
     *  @return void.
     */
    public static void BuyItem(VirtualStoreItem a_rItem, PurchaseHandler a_rPurchaseHandler)
    {
        //In app purchase.
        if (a_rItem.isInAppPurchase == true)
        {
            // Only one in-app purchase is tracked at a time. A new one replaces the pending item
            // and handler, and the earlier product's result then fails the check in
            // OnInAppPurchaseEnd.
            ms_rPurchaseHandler = a_rPurchaseHandler;
            ms_rCurrentItemInPurchase = a_rItem;

            gkInAppPurchase.Purchase(a_rItem.inAppPurchaseName, OnInAppPurchaseEnd);
        }
        //Normal purchase.
        else
        {
            //Deal the payment.
            if (VirtualStoreCurrency.SpendCurrency((int)a_rItem.price) == true)
            {
                //Deal the purchasing of the item.
                ExecuteItemPurchase(a_rItem);

                // The price was truncated to int for spending, so 2.9 costs 2. The handler hears
                // only of success. Lack of funds shows a popup and plays a sound instead.
                if (a_rPurchaseHandler != null)
                {
                    a_rPurchaseHandler(true, a_rItem);	
                }
            }
            else
            {
                VirtualStoreManager.PopUpMessage ("Not enough B-BUCKs ?!");
				VirtualStoreManager.PlayNotEnoughMoneySound ();
            }
        }
    }

    /** 
     *  Called when in app purchase has done, dealing with purchase Succeed and Failure.
     *  @param : a_bSucceed : True if in app purchase succeed and false if failure.
     *  @return void.
     */
    public static void OnInAppPurchaseEnd(bool a_bSucceed, string a_rProductIdentifier)
    {
        //Important check because the store may perform a request and the player may push a shop button afterward!
        if (ms_rCurrentItemInPurchase != null && a_rProductIdentifier == ms_rCurrentItemInPurchase.inAppPurchaseName)
        {
            //Execute item purchase.
            if (a_bSucceed == true)
            {
                //Remove ads on in app purchasing.
                gkAdRemoveAdsManager.ForceRemoveAds();

                // Ads are removed before the item is granted and the handler is called. On
                // failure, no handler is called.
                ExecuteItemPurchase(ms_rCurrentItemInPurchase);

                if (ms_rPurchaseHandler != null)
                {
                    ms_rPurchaseHandler(true, ms_rCurrentItemInPurchase);
                }
            }

            // Cleared on success and on failure alike, so a repeated result for the same product
            // is ignored.
            ms_rCurrentItemInPurchase = null;
            ms_rPurchaseHandler = null;
        }
    }

    /** 
     *  Execute an item purchase by convenient means (updating current item amount, equipping item, etc.).
     *  @param : a_rItem : Item to buy.
     *  @return void.
     */
    public static void ExecuteItemPurchase(VirtualStoreItem a_rItem)
    {
        // Adds the item's own quantity, not one. Example: owning 2 of an item with quantity 3
        // gives 5.
        string l_rItemIdentifier = a_rItem.identifier;

        //Update the item amount.
        gkPlayerPrefs.SetInt("ItemQuantity_" + l_rItemIdentifier, GetItemQuantity(l_rItemIdentifier) + a_rItem.quantity);

        //Mark the item as not new.
        OnItemUse(a_rItem);

        //Update sequence progression.
        if (a_rItem.sequenceIndex > 0 && a_rItem.groupName != string.Empty)
        {
            // Overwrites the group's index with this item's index, whether it is higher or lower.
            gkPlayerPrefs.SetInt("CurrentSequenceIndex_" + a_rItem.groupName, a_rItem.sequenceIndex);
        }
        if (a_rItem.isInAppPurchase == true)
        {
            // Passes the store price, not the fetched price string.
            Debug.Log("In app Giftiz : " + a_rItem.price);
            GiftizBinding.inAppPurchase(a_rItem.price);
        }
    }

    /** 
     *  Check if an item has been used at least once by the player.
     *  @param : a_rItemIdentifier : name of the item.
     *  @return bool : True if the given string is found, false if not found.
     */
    public static bool HasItemBeenUsedAtLeastOnce(string a_rItemName)
    {
        // Any nonzero stored value counts as used.
        return gkPlayerPrefs.GetInt("ItemHasBeenUsed_" + a_rItemName) != 0;
    }

    /** 
     *  Get the name of the item that is currently equipped for the given toggle item group.
     *  @param : a_rToggleGroupName : Name of the toggle group to retrieve equipped item name from.
     *  @return string : Name of the equipped item, return "None" if no item is equipped.
     */
    public static string GetEquippedItemName(string a_rToggleGroupName)
    {
        // "None" serves as the marker for an empty group.
        return gkPlayerPrefs.GetString("EquippedItem_" + a_rToggleGroupName, "None");
    }

    /** 
     *  Check if the given item is equipped as the current item in its toggle group.
     *  @param : a_rItemIdentifier : Item identifier to check.
     *  @param : a_rToggleGroupName : Name of the toggle  group to retrieve equipped item name from.
     *  @return bool : True if the given item is equipped, false otherwise.
     */
    public static bool IsItemEquipped(string a_rItemIdentifier, string a_rToggleGroupName)
    {
        // Compares against the identifier, which is what EquipItem stores.
        return GetEquippedItemName(a_rToggleGroupName) == a_rItemIdentifier;
    }

    /** 
     *  Equip the given item as the current item in its toggle group.
     *  The item MUST be a toggle item to be equipped.
     *  @param : a_rItem : Item to equip.
     *  @return void.
     */
    public static void EquipItem(VirtualStoreItem a_rItem)
    {
        //Only toggle group item should be equipped.
        if (a_rItem.type == VirtualStoreItem.EItemType.Toggle)
        {
            // A group holds one equipped item. Equipping replaces the previous one.
            gkPlayerPrefs.SetString("EquippedItem_" + a_rItem.groupName, a_rItem.identifier);
        }
        else
        {
            Debug.LogError("You try to equipped an item that doesn't belong to a toggle group : " + a_rItem);
        }
    }

    /** 
     *  Copy all the categories of the virtual store into the given list.
     *  @param : a_rCategories : List that receives the categories.
     *  @return void.
     */
    public static void GrabCategories(ref List<VirtualStoreCategory> a_rCategories)
    {
        // The given list is left untouched when no store instance exists.
        if (ms_oInstance != null)
        {
            ms_oInstance._GrabCategories(ref a_rCategories);
        }
    }

    /** Copy the categories of this store into the given list. **/
    private void _GrabCategories(ref List<VirtualStoreCategory> a_rCategories)
    {
        // The caller's list is emptied first, then filled with the same category objects, not
        // copies of them.
        a_rCategories.Clear();
        a_rCategories.AddRange(categories);
    }

    /** 
     *  Extract the title from a string corresponding to the name of a folder containg all the content for a category. 
     *  @param : a_rFolderName : String containg the index of the folder.
     *  @return : string : The extracted title or the the string untouched if no index found.
     */
    public static string ExtractTitleFromFolderName(string a_rFolderName)
    {
        // Strips only a leading run of digits followed by an underscore. "03_Hats" becomes "Hats";
        // "Hats_2" is unchanged.
        return Regex.Replace(a_rFolderName, "^[0-9]+_", string.Empty);
    }

    /** 
     *  Extract the index from a string corresponding to the name of a folder containg all the content for a category. 
     *  The index is the number located at the beginning of the file name.
     *  @param : a_rFolderName : String containg the index of the folder.
     *  @return : int : Index found in the string, -1 if not found.
     */
    public static int ExtractIndexFromFolderName(string a_rFolderName)
    {
        // The title's position marks where the prefix ends. For "12_Hats" the title starts at 3,
        // removing from 2 leaves "12", and the result is 12. Without a prefix the title starts at
        // 0, giving -1.
        int l_iTitleStartingLetter = a_rFolderName.IndexOf(Regex.Replace(a_rFolderName, "^[0-9]+_", string.Empty));

        if (l_iTitleStartingLetter > 0)
        {
            return int.Parse(a_rFolderName.Remove(l_iTitleStartingLetter - 1));
        }

        return -1;
    }

    /** 
     *  Unlock all the default items in the virtual store, meaning items that have a price equal or inferior to 0. 
     *  @return void.
     */
    private void UnlockDefaultItems()
    {
        string l_rItemIdentifier;

        foreach (VirtualStoreCategory l_rCategory in categories)
        {
            foreach (VirtualStoreItem l_rItem in l_rCategory.items)
            {
                // Free non-expendable items are granted on every Awake. The quantity is set rather
                // than added, so repeated runs do not pile up.
                if (l_rItem.type != VirtualStoreItem.EItemType.Expendable && l_rItem.price <= 0.0f)
                {
                    //Update the amount of items.
                    l_rItemIdentifier = l_rItem.identifier;
                    gkPlayerPrefs.SetInt("ItemQuantity_" + l_rItemIdentifier, l_rItem.quantity);

                    //Execute additionnal operation regarding the type of item.
                    switch (l_rItem.type)
                    {
                        //Sequence item
                        case VirtualStoreItem.EItemType.Sequence:
                            // Only moves a sequence forward, never back.
                            if (l_rItem.sequenceIndex > 0 && l_rItem.groupName != string.Empty &&
                                GetCurrentSequenceIndex(l_rItem.groupName) < l_rItem.sequenceIndex)
                            {
                                gkPlayerPrefs.SetInt("CurrentSequenceIndex_" + l_rItem.groupName, l_rItem.sequenceIndex);
                            }
                            break;

                        //Toggle item.
                        case VirtualStoreItem.EItemType.Toggle:
                            // Equips the free item only in a group with nothing equipped, so a
                            // choice the player made later is kept.
                            if (l_rItem.groupName != string.Empty && GetEquippedItemName(l_rItem.groupName) == "None")
                            {
                                gkPlayerPrefs.SetString("EquippedItem_" + l_rItem.groupName, l_rItem.identifier);
                            }
                            break;

                        default:
                            break;
                    } //switch()
                }
            }
        }
    }

    /** 
     *  Load the in app purchases from the store.
     *  @return void.
     */
    private void LoadInAppPurchaseItems()
    {
        foreach (VirtualStoreCategory l_rCategory in categories)
        {
            foreach (VirtualStoreItem l_rItem in l_rCategory.items)
            {
                if(l_rItem.isInAppPurchase == true )
                {
                    // On iPhone the last cached price string is shown until a fresh reply arrives,
                    // or "N.A." if no price was ever fetched.
                    if (Application.platform == RuntimePlatform.IPhonePlayer)
                    {
                        l_rItem.inAppPurchasePrice = gkPlayerPrefs.GetString("InAppPurchasePrice_" + l_rItem.identifier, "N.A.");
                    }
                    m_oInAppPurchaseItems.Add(l_rItem);
                }
            }
        }
    }

    /** 
     *  Request a price update for all the in app purchase products.
     *  @return void.
     */
    public static void DownloadInAppPurchaseData()
    {
        // No new request is made while one is still pending.
        if (gkInAppPurchase.isRequestingProductData == false)
        {
            if (ms_oInstance != null)
            {
                ms_oInstance._DownloadInAppPurchaseData();
            }
        }
    }

    /** Request a Cost update for all the in app purchase products. **/
    private void _DownloadInAppPurchaseData()
    {
        List<string> l_rProductNames = new List<string>();

        foreach (VirtualStoreItem l_rVSItem in m_oInAppPurchaseItems)
        {
            l_rProductNames.Add(l_rVSItem.inAppPurchaseName);
        }

        gkInAppPurchase.RequestProductData(l_rProductNames, OnDowloadInAppPurchaseDataCompletion);
    }

    /** Handler called when we have finished to download in app purchase products prices. **/
    private void OnDowloadInAppPurchaseDataCompletion(bool a_bSuccess, List<gkInAppPurchaseProduct> a_rInAppPurchaseProducts)
    {
        if (a_bSuccess == true)
        {
            VirtualStoreItem rInAppPurchaseItem = null;
            foreach (VirtualStoreItem _rInAppPurchaseItem in m_oInAppPurchaseItems)
            {
                rInAppPurchaseItem = _rInAppPurchaseItem;
                gkInAppPurchaseProduct rInAppPurchaseProduct = a_rInAppPurchaseProducts.Find(
                    delegate(gkInAppPurchaseProduct item)
                    {
                        return item.productIdentifier == rInAppPurchaseItem.inAppPurchaseName;
                    });

                // Products missing from the reply keep their previous price.
                if(rInAppPurchaseProduct != null)
                {
                    rInAppPurchaseItem.inAppPurchasePrice = rInAppPurchaseProduct.price;

                    // Cached so the iPhone path in LoadInAppPurchaseItems can show a price at the
                    // next start.
                    gkPlayerPrefs.SetString("InAppPurchasePrice_" + rInAppPurchaseItem.identifier, rInAppPurchaseItem.inAppPurchasePrice);
                }
            }
        }
    }

    #endregion

    #region Private Attributes

    /** Singleton instance for this controller. **/
    private static VirtualStore ms_oInstance;

    /** Current item buy in in app purchase : Instance of this class is needed to get it back in a static function. **/
    private static VirtualStoreItem ms_rCurrentItemInPurchase;

    /** Handler of the buyer in in app purchase : Instance of this class is needed to get it back in a static function. **/
    private static PurchaseHandler ms_rPurchaseHandler;

    /** List of items Available for in app purchase in the Store. **/
    private List<VirtualStoreItem> m_oInAppPurchaseItems = new List<VirtualStoreItem>();

    #endregion
}
