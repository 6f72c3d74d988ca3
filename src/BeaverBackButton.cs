/*
 * Maps the Escape key, which Unity also reports for the Android back key, to one step back. It
 * goes from the store item list to the categories, then from the categories to a closed store,
 * then from scene 1 to scene 0, and from scene 0 to quitting.
 */
using UnityEngine;

[AddComponentMenu("Beaver/BeaverBackButton")]
public class BeaverBackButton : MonoBehaviour
{
	void	Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			if (VirtualStoreManager.currentMenu == VirtualStoreManager.EVirtualStoreMenu.ItemSelector)
			{
				VirtualStoreManager.GoToMenu(VirtualStoreManager.EVirtualStoreMenu.CategorySelector);
			}
			else if (VirtualStoreManager.currentMenu == VirtualStoreManager.EVirtualStoreMenu.CategorySelector)
			{
				VirtualStoreManager.CloseStore();
			}
			else if (Application.loadedLevel == 1)
			{
				Application.LoadLevel(0);
			}
			else if (Application.loadedLevel == 0)
			{
				Application.Quit();
			}
		}
	}
}
