/*
 * A singleton that runs the store's menu state machine, selected category, game pause and UI
 * sounds through static entry points. GoToMenu is the transition point: it ends the current menu
 * and the All slot, switches the current menu, begins the new menu and the All slot, then flushes
 * player prefs. Opening pauses time under the "VirtualStore" key and enters the category selector.
 * Choosing a category opens the store if it is closed and enters the item selector. Closing
 * unpauses and moves to None.
 */
using UnityEngine;
using System;

[AddComponentMenu("VirtualStore/VirtualStoreManager")]
public class VirtualStoreManager : MonoBehaviour
{
    #region Delegates
    public delegate void VirtualStoreManagerHandler();
    public delegate void VirtualStorePopUpMessageHandler(string a_rPopUpMessage);
    #endregion
    #region Enum
    /// <summary>
    /// Indexes the handler arrays. All is a slot raised on every transition, and Count sizes the
    /// arrays, so it must stay last.
    /// </summary>
    public enum EVirtualStoreMenu
    {
        None,
        CategorySelector,
        ItemSelector,
        All,
        Count,
    }
    #endregion
    #region Inspector
    /// <summary>
    /// Played on this object's AudioSource through the static Play wrappers.
    /// </summary>
    public VirtualStoreSound    purchaseSuccessfulSound;
    public VirtualStoreSound    notEnoughMoneySound;
    public VirtualStoreSound    itemEquippedSound;
    public VirtualStoreSound    itemDescriptionOpenSound;
    public VirtualStoreSound    itemDescriptionCloseSound;
    public VirtualStoreSound    storeBackSound;
    public VirtualStoreSound    storeClickSound;
    public VirtualStoreSound    storeEnterSound;
    public VirtualStoreSound    storeQuitSound;
    public VirtualStoreSound    categoryEnterSound;
    #endregion
    #region Public
    /// <summary>
    /// The store data; its Awake is called from this component's Awake.
    /// </summary>
    public VirtualStore virtualStore;
    #endregion
    #region Events
    /// <summary>
    /// onOpen is raised before the first menu begins; onClose is raised after the transition to
    /// None and the quit sound.
    /// </summary>
    public static VirtualStoreManagerHandler onClose;
    public static VirtualStoreManagerHandler onOpen;
    public static VirtualStorePopUpMessageHandler onPopUpMessage;
    /// <summary>
    /// One multicast handler per menu plus the All slot, indexed by enum value. They are static, so
    /// views can subscribe without the manager instance.
    /// </summary>
    public static VirtualStoreManagerHandler[] onMenuBegin = new VirtualStoreManagerHandler[(int)EVirtualStoreMenu.Count];
    public static VirtualStoreManagerHandler[] onMenuEnd = new VirtualStoreManagerHandler[(int)EVirtualStoreMenu.Count];
    #endregion
    #region Private
    private VirtualStoreCategory            m_rSelectedCategory = null;
    /// <summary>
    /// 0 is None, so the store starts closed.
    /// </summary>
    private EVirtualStoreMenu               m_eCurrentMenu = 0;
    private AudioSource                     m_rAudioSource = null;
    /// <summary>
    /// The first instance wins; a later one only logs an error but still runs the rest of its
    /// Awake.
    /// </summary>
    private static VirtualStoreManager      ms_oInstance;
    #endregion
    #region Public properties
    public bool isOpen { get { return m_eCurrentMenu != EVirtualStoreMenu.None; } }
    public static EVirtualStoreMenu currentMenu
    {
        get
        {
            // Returns None when no manager exists, so views see a closed store.
            if (ms_oInstance != null)
                return (ms_oInstance.m_eCurrentMenu);
            return (EVirtualStoreMenu.None);
        }
    }
    #endregion
    #region MonoBehaviour
    private void Awake()
    {
        if (ms_oInstance == null)
            ms_oInstance = this;
        else
            Debug.LogError(typeof(VirtualStoreManager) + " is a singleton class.\n You can't instantiate it more than once.");

        // Initializes the store data before any menu can open.
        virtualStore.Awake();
        
        m_rAudioSource = GetComponent<AudioSource>();
        // Adds an AudioSource when the GameObject has none, so the sounds have a source.
        if (m_rAudioSource == null)
            m_rAudioSource = gameObject.AddComponent<AudioSource>();
    }
    public void ImportStore()
    {
        virtualStore.ImportStoreContent();
    }
	public static void OpenStore()
    {
        // The static open and close entry points use the instance without a null check, so a
        // manager must be in the scene.
        ms_oInstance._OpenStore();
        PlayStoreEnterSound();
    }
    private void OnApplicationPause( bool a_bPause )
    {
        // On iPhone, resuming the app while the store is open refreshes the in-app purchase data.
        if (Application.platform == RuntimePlatform.IPhonePlayer && !a_bPause && isOpen)
            VirtualStore.DownloadInAppPurchaseData();
    }

    public static void CloseStore()
    {
        ms_oInstance._CloseStore();
    }
    #endregion
    #region Methods
    public static void GoToMenu(EVirtualStoreMenu a_eVirtualStoreMenu)
    {
        if (ms_oInstance != null)
        {
            if (a_eVirtualStoreMenu != EVirtualStoreMenu.None)
            {
                // Every transition into an open menu refreshes in-app purchase data; closing does
                // not.
                VirtualStore.DownloadInAppPurchaseData();
            }
            // End handlers run while m_eCurrentMenu still names the old menu, and begin handlers
            // run after it names the new one, so handlers that read currentMenu see the matching
            // state.
            if (onMenuEnd[ (int)ms_oInstance.m_eCurrentMenu ] != null)
            {
                onMenuEnd[ (int)ms_oInstance.m_eCurrentMenu ]();
            }
            if (onMenuEnd[ (int)EVirtualStoreMenu.All ] != null)
            {
                onMenuEnd[ (int)EVirtualStoreMenu.All ]();
            }
            ms_oInstance.m_eCurrentMenu = a_eVirtualStoreMenu;
            if (onMenuBegin[ (int)a_eVirtualStoreMenu ] != null)
            {
                onMenuBegin[ (int)a_eVirtualStoreMenu ]();
            }
            if (onMenuBegin[ (int)EVirtualStoreMenu.All ] != null)
            {
                onMenuBegin[ (int)EVirtualStoreMenu.All ]();
            }
            // Persists player prefs after each transition.
            gkPlayerPrefs.Flush();
        }
    }
    public static void GoToCategoryByName(string a_rCategoryName)
    {
        GoToCategory( VirtualStore.GetCategoryByName( a_rCategoryName ) );
    }
    public static void GoToCategory(VirtualStoreCategory a_rCategory)
    {
        // The category sound plays even when the category is null or no manager exists.
        PlayCategoryEnterSound();
        if (ms_oInstance != null && a_rCategory != null)
            ms_oInstance._GoToCategory(a_rCategory);
    }
    private void _GoToCategory(VirtualStoreCategory a_rCategory)
    {
        // Entering a category while the store is closed opens it first, without the store enter
        // sound. The store passes through CategorySelector before ItemSelector, so the begin
        // handlers of both menus fire.
        if (m_eCurrentMenu == EVirtualStoreMenu.None)
            _OpenStore();
        // Set before the transition so ItemSelector begin handlers read the new category.
        m_rSelectedCategory = a_rCategory;
        GoToMenu(EVirtualStoreMenu.ItemSelector);
    }
    public static VirtualStoreCategory GrabSelectedCategory()
    {
        return ms_oInstance._GrabSelectedCategory();
    }
    public VirtualStoreCategory _GrabSelectedCategory()
    {
        return m_rSelectedCategory;
    }
    private void _OpenStore()
    {
        if (onOpen != null)
        {
            onOpen();
        }
        // The pause is keyed by "VirtualStore" and released under the same key in _CloseStore.
        gkTime.Pause("VirtualStore", true);
        GoToMenu(VirtualStoreManager.EVirtualStoreMenu.CategorySelector);
    }
    public void _CloseStore()
    {
        gkTime.Pause("VirtualStore", false);
        // Moving to None runs the end handlers of the current menu and All, then the begin
        // handlers of None and All.
        GoToMenu(VirtualStoreManager.EVirtualStoreMenu.None);
        PlayStoreQuitSound();
        if (onClose != null)
        {
            onClose();
        }
    }
    /// <summary>
    /// Does nothing when there are no subscribers.
    /// </summary>
    public static void PopUpMessage(string a_rPopUpMessage)
    {
        if (onPopUpMessage != null)
            onPopUpMessage(a_rPopUpMessage);
    }
    /// <summary>
    /// Each Play wrapper calls its private counterpart only when an instance exists, so sounds are
    /// skipped silently otherwise.
    /// </summary>
    public static void PlayPurchaseSuccessfulSound()
    {
        if (ms_oInstance != null)
            ms_oInstance._PlayPurchaseSuccessfulSound();
    }
    private void _PlayPurchaseSuccessfulSound()
    {
        purchaseSuccessfulSound.PlaySound(m_rAudioSource);
    }
    public static void PlayNotEnoughMoneySound()
    {
        if (ms_oInstance != null)
            ms_oInstance._PlayNotEnoughMoneySound();
    }
    private void _PlayNotEnoughMoneySound()
    {
        notEnoughMoneySound.PlaySound(m_rAudioSource);
    }
    public static void PlayItemEquippedSound()
    {
        if (ms_oInstance != null)
            ms_oInstance._PlayItemEquippedSound();
    }
    private void _PlayItemEquippedSound()
    {
        itemEquippedSound.PlaySound(m_rAudioSource);
    }
    public static void PlayItemDescriptionOpenSound()
    {
        if (ms_oInstance != null)
            ms_oInstance._PlayItemDescriptionOpenSound();
    }
    private void _PlayItemDescriptionOpenSound()
    {
        itemDescriptionOpenSound.PlaySound(m_rAudioSource);
    }
    public static void PlayItemDescriptionCloseSound()
    {
        if (ms_oInstance != null)
            ms_oInstance._PlayItemDescriptionCloseSound();
    }
    private void _PlayItemDescriptionCloseSound()
    {
        itemDescriptionCloseSound.PlaySound(m_rAudioSource);
    }
    public static void PlayStoreBackSound()
    {
        if (ms_oInstance != null)
            ms_oInstance._PlayStoreBackSound();
    }
    private void _PlayStoreBackSound()
    {
        storeBackSound.PlaySound(m_rAudioSource);
    }
    public static void PlayStoreClickSound()
    {
        if (ms_oInstance != null)
            ms_oInstance._PlayStoreClickSound();
    }
    private void _PlayStoreClickSound()
    {
        storeClickSound.PlaySound(m_rAudioSource);
    }
    public static void PlayStoreEnterSound()
    {
        if (ms_oInstance != null)
            ms_oInstance._PlayStoreEnterSound();
    }
    private void _PlayStoreEnterSound()
    {
        storeEnterSound.PlaySound(m_rAudioSource);
    }
    public static void PlayStoreQuitSound()
    {
        if (ms_oInstance != null)
            ms_oInstance._PlayStoreQuitSound();
    }
    private void _PlayStoreQuitSound()
    {
        storeQuitSound.PlaySound(m_rAudioSource);
    }
    public static void PlayCategoryEnterSound()
    {
        if (ms_oInstance != null)
            ms_oInstance._PlayCategoryEnterSound();
    }
    private void _PlayCategoryEnterSound()
    {
        categoryEnterSound.PlaySound(m_rAudioSource);
    }
    #endregion
}
