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
		
    }
	
	public void GrabItems(ref List<VirtualStoreItem> a_rItems)
	{
		a_rItems.Clear();
        a_rItems.AddRange(items);
	}
}
