/*
 * Builds a store category from a folder: the title comes from the folder name, and each subfolder
 * becomes an item.
 */
using UnityEngine;
using System.Collections.Generic;

/** Category of the virtual store. **/
[System.Serializable]
public class VirtualStoreCategory
{
    /** Display the name of the category. **/
    public string name;
    /** Icon to display for the category. **/
    public Texture icon = null;
    /** Content. **/
    public List<VirtualStoreItem> items = new List<VirtualStoreItem>();

    public void ImportContent(string a_rGlobalPath, string a_rProjectRelativePath, string a_rFolderName)
    {
        name = VirtualStore.ExtractTitleFromFolderName(a_rFolderName);
        // Keyed by folder index, so two subfolders with the same index make Add throw.
        SortedList<int, VirtualStoreItem> l_rSortedItems = new SortedList<int, VirtualStoreItem>();
        foreach (System.IO.DirectoryInfo l_oItemDir in new System.IO.DirectoryInfo(a_rGlobalPath).GetDirectories())
        {
            VirtualStoreItem l_rItem = new VirtualStoreItem();
            l_rItem.ImportContent(l_oItemDir.FullName, a_rProjectRelativePath + "/" + l_oItemDir.Name, l_oItemDir.Name);
            int l_iFolderIndex = VirtualStore.ExtractIndexFromFolderName(l_oItemDir.Name);
            if (l_iFolderIndex >= 0)
            {
                l_rSortedItems.Add(l_iFolderIndex, l_rItem);
            }
            else
            {
                items.Add(l_rItem);
            }
        }
        // Unnumbered items keep directory order and come first; folders 2_Hat, Cap, 1_Boot give
        // Cap, 1_Boot, 2_Hat.
        items.AddRange(l_rSortedItems.Values);
    }
	
	public void GrabItems(ref List<VirtualStoreItem> a_rItems)
	{
		// Clears the caller's list first, so it ends up holding exactly this category's items.
		a_rItems.Clear();
        a_rItems.AddRange(items);
	}
}
