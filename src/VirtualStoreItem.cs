using UnityEngine;

[System.Serializable]
public class VirtualStoreItem
{
    #region Enum
    public enum EItemType
    {
        Permanent,
        Expendable,
        Sequence, // Sequences of permanent items, the user needs to buy them in the proper order
        Toggle, // same as a permanent item, but the user can toggle it on and off
        Action, // the item doesn't have any meaning on it's own, everything is handled by the action that uses it
    }
    #endregion
    #region Public
    public string       name; // display name of the item
    public string       identifier; // the item identifier, used for dictionary lookups and such
    public Texture      icon;
    public float        price;
    public string       priceString;
	public string		description;
    public EItemType    type;
    public string       actionName; // if the item is an action item, then this variable defines the action to be executed
    public string       groupName; // is the item grouped with other items? e.g. toggle item groups
    public int          quantity; // default quantity given to the user at he virgin array creation state
    public int          sequenceIndex; // sequences of items are grouped by a sequence identifier, so we need to define the order in the sequence
    public bool			isInAppPurchase;
    public string       inAppPurchaseNameIPhone;
    public string       inAppPurchaseNameAndroid;
    public string       inAppPurchasePrice;
    #endregion
    #region Public properties
    public string inAppPurchaseName
    {
        get
        {
            // Any platform other than iPhone or Android falls back to the iPhone name.
            if( Application.platform == RuntimePlatform.IPhonePlayer )
                return inAppPurchaseNameIPhone;
            else if( Application.platform == RuntimePlatform.Android )
                return inAppPurchaseNameAndroid;
            else
                return inAppPurchaseNameIPhone;
        }
    }
    public bool isAMoneyPack
    {
        get
        {
            // Any item whose identifier equals the currency identifier counts as a money pack.
            return identifier == VirtualStoreCurrency.currencyAmountIdentifier;
        }
    }
    #endregion
    #region Public methods
    /// <summary>
    /// Expendable, Permanent and Sequence items are usable once the owned quantity is above zero.
    /// Toggle items are usable only while equipped in their group. Action items are always usable.
    /// </summary>
    public bool IsUsable()
    {
        switch (type)
        {
            case EItemType.Expendable:
                return VirtualStore.GetItemQuantity(identifier) > 0;
            case EItemType.Permanent:
                return VirtualStore.GetItemQuantity(identifier) > 0;
            case EItemType.Sequence:
                return VirtualStore.GetItemQuantity(identifier) > 0;
            case EItemType.Toggle:
                return VirtualStore.IsItemEquipped(identifier, groupName);
            case EItemType.Action:
                return true;
            default:
                return false;
        }
    }
    /// <summary>
    /// Fills fields from the first *.txt file in the folder, and throws if there is none. Each
    /// "field=value" line sets the public field with that name. Lines without "=" or naming no
    /// public field are skipped. A value that does not parse throws.
    /// </summary>
    public void ImportContent(string a_rGlobalPath, string a_rProjectRelativePath, string a_rFolderName)
    {
        name = VirtualStore.ExtractTitleFromFolderName(a_rFolderName);
        foreach (string l_rLine in System.IO.File.ReadAllLines(System.IO.Directory.GetFiles(a_rGlobalPath, "*.txt")[0]))
        {
            // The split limit of 2 keeps the value whole after the first "=", so "description=a=b"
            // gives "a=b".
            string[] l_rField = l_rLine.Split(new char[] { '=' }, 2);
            System.Reflection.FieldInfo l_rFieldInfo = (l_rField.Length == 2) ? GetType().GetField(l_rField[0].Trim()) : null;
            if (l_rFieldInfo != null)
                l_rFieldInfo.SetValue(this, l_rFieldInfo.FieldType.IsEnum ? System.Enum.Parse(l_rFieldInfo.FieldType, l_rField[1].Trim())
                    : System.Convert.ChangeType(l_rField[1].Trim(), l_rFieldInfo.FieldType, System.Globalization.CultureInfo.InvariantCulture));
        }
    }
    #endregion
}
