using UnityEngine;

/// <summary>
/// Shows the Game Center and Giftiz buttons only on levels 0 and 1, banners only on level 3, and
/// hides all of them while the store is open.
/// </summary>
public class CameraPersistenteReferences : MonoBehaviour 
{
	public GameObject gameCenterButton;
	public GameObject giftizButton;

    void Awake()
    {
        VirtualStoreManager.onClose += this.OnStoreClose;
        VirtualStoreManager.onOpen += this.OnStoreOpen;
    }
	
	void OnDestroy()
	{
		VirtualStoreManager.onClose -= this.OnStoreClose;
		VirtualStoreManager.onOpen -= this.OnStoreOpen;
	}
	
	// Hack to prevent button display on the current scene
	void OnLevelWasLoaded(int level)
	{
		if(level <= 1)
		{
			gameCenterButton.SetActiveRecursively(true);
			giftizButton.SetActiveRecursively(true);
		}
		else
		{
			gameCenterButton.SetActiveRecursively(false);
			giftizButton.SetActiveRecursively(false);
			
			// Trick to prevent the black bar to smoothly scale
			gkUtilityGameObject.TryGrabChild(gameCenterButton, "Renderer").GetComponent<Renderer>().enabled = true;
			gkUtilityGameObject.TryGrabChild(giftizButton, "Renderer").GetComponent<Renderer>().enabled = true;
		}
	
		// Admob
		if(level == 3)
		{
			gkAdMobBannerManager.BannerActive = true;
			gkAdIAdBannerManager.BannerActive = true;
		}
		else
		{
			gkAdMobBannerManager.BannerActive = false;
			gkAdIAdBannerManager.BannerActive = false;
		}
	}
	
	// Hack to prevent the black bar to smoothly scale
	void OnStoreClose()
	{
		// GameCenter and Giftiz
		if(Application.loadedLevel <= 1)
		{
			gameCenterButton.SetActiveRecursively(true);
			giftizButton.SetActiveRecursively(true);
		}
		
		// Admob
		if(Application.loadedLevel == 3)
		{
			gkAdMobBannerManager.BannerActive = true;
			gkAdIAdBannerManager.BannerActive = true;
		}
	}
	
	// Hack to prevent button/buy clicks through store
	void OnStoreOpen()
	{
		// GameCenter and Giftiz
		gameCenterButton.SetActiveRecursively(false);
		giftizButton.SetActiveRecursively(false);
		
		// Admob
		gkAdMobBannerManager.BannerActive = false;
		gkAdIAdBannerManager.BannerActive = false;
	}
}
