/*
 * Sets the store navigator title on every menu transition: "Shop" for the category selector and
 * the selected category's name for the item selector. The title is then copied to the shadow text
 * and the title GUI is marked dirty.
 */
using UnityEngine;

[AddComponentMenu("VirtualStore/View/VirtualStoreNavigatorView")]
public class VirtualStoreNavigatorView : MonoBehaviour 
{
    #region Editor
	public TextMesh     title;
	public TextMesh     titleShadow;
    public gkGUITransform guiTransformTitle;
    #endregion
    #region MonoBehaviour
    private void Awake()
    {
        VirtualStoreManager.onMenuBegin[ (int)VirtualStoreManager.EVirtualStoreMenu.All ] += OnMenuBegin;
    }
    private void OnDestroy()
    {
        VirtualStoreManager.onMenuBegin[ (int)VirtualStoreManager.EVirtualStoreMenu.All ] -= OnMenuBegin;
    }
    void Start()
    {
        // Marks the GUI dirty once at start so the initial text is laid out.
        GetComponent<gkGUITransform>().SetDirtyGUI();
    }
    #endregion
    #region Methods
    void OnMenuBegin()
    {
		if (title == null) return;
        // For None and any other menu the previous title stays, and the shadow still copies it.
        switch (VirtualStoreManager.currentMenu)
        {
            case VirtualStoreManager.EVirtualStoreMenu.CategorySelector:
                title.text = "Shop";
                break;
            case VirtualStoreManager.EVirtualStoreMenu.ItemSelector:
                title.text = VirtualStoreManager.GrabSelectedCategory().name;
                break;
        }
		titleShadow.text = title.text;
        if (guiTransformTitle != null)
            guiTransformTitle.SetDirtyGUI();
    }
    #endregion
}
