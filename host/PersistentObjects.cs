/*
 * Builds the five prefabs that level 0 hands to InstantiateNotUnloadables: a services object, the
 * ad banners, the virtual store, the main camera and the interstitial ads. Each builder lays out
 * objects with the Build helpers, wires the component fields that would otherwise come from the
 * inspector, and turns its root into a prefab with UnityPlayer.MakePrefab. The store's category
 * and item rows are prefabs of their own, given to its fillers as templates. The store and the
 * camera carry activation components that hide or show parts of their trees while the game runs.
 */
using System.Collections.Generic;
using UnityEngine;

namespace BeaverHost
{
	/// The prefabs that InstantiateNotUnloadables makes once, in level 0, and keeps across the levels:
	/// services, ads, the store, the main camera and the interstitial. Field values are the inspector's; art is blank.
	public static class PersistentObjects
	{
		public static List<GameObject> MakePrefabs()
		{
			// Each call builds new prefabs; Levels keeps this list in a static field, so the
			// builders run only on the first intro.
			return new List<GameObject> { Services(), Ads(), Store(), MainCamera(), Interstitial() };
		}

		private static GameObject Services()
		{
			// One object carries the purchase, ad-removal, OpenFeint, Tapjoy and back-button
			// components, so they share one lifetime.
			GameObject rServices = Build.Object("Services", null, Vector3.zero,
				typeof(gkInAppPurchaseManager), typeof(gkAdRemoveAdsManager), typeof(gkOpenFeintManager), typeof(TapjoyListener), typeof(BeaverBackButton));
			rServices.GetComponent<gkOpenFeintManager>().applicationName = "Beaver";
			return UnityPlayer.MakePrefab(rServices);
		}

		private static GameObject Ads()
		{
			GameObject rAds = Build.Object("Ads", null, Vector3.zero, typeof(gkAdMobBannerManager), typeof(gkAdIAdBannerManager), typeof(gkAdFallbackOnAdMob));
			// AdMob's banner comes through the fallback, while iAd has no ad to show
			rAds.GetComponent<gkAdMobBannerManager>().createBannerOnAwake = false;
			return UnityPlayer.MakePrefab(rAds);
		}

		/// The store: its manager with the catalog imported, and its screens in front of the main camera.
		private static GameObject Store()
		{
			// The store sits at z -90, ten units in front of the camera at z -100, and every
			// screen below is placed in its local space.
			GameObject rStore = Build.Object("VirtualStore", null, new Vector3(0, 0, -90), typeof(AudioSource), typeof(OpenCloseMenu), typeof(Activation));
			VirtualStoreManager rManager = rStore.AddComponent<VirtualStoreManager>();
			// Reflection finds each public field of type VirtualStoreSound and gives it a blank
			// clip named after the field. The clip is set on the object GetValue returns, so a
			// field still null at this point would throw.
			foreach(System.Reflection.FieldInfo rField in typeof(VirtualStoreManager).GetFields())
			{
				if(rField.FieldType == typeof(VirtualStoreSound))
				{
					((VirtualStoreSound)rField.GetValue(rManager)).clip = Build.Clip(rField.Name);
				}
			}
			rManager.virtualStore.storeDirectory = "Store";
			rManager.virtualStore.virtualCurrency = new VirtualStoreCurrency();
			// ImportStore runs after the directory and the currency are assigned; called earlier,
			// it would see their defaults.
			rManager.ImportStore();

			Transform rRoot = rStore.transform;
			// The background is 320 by 214, the same size as the interstitial screens, and is also
			// handed to the category selector as its background object.
			GameObject rBackground = Build.Quad("StoreBackground", rRoot, Vector3.zero, new Vector2(320, 214));
			// With the camera's orthographic size of 100, y 100 is the top edge of the view, so
			// the navigator and the currency sit along the top.
			GameObject rNavigator = Build.Object("Navigator", rRoot, new Vector3(0, 100, 0), typeof(gkGUITransform), typeof(VirtualStoreNavigatorView));
			VirtualStoreNavigatorView rNavigatorView = rNavigator.GetComponent<VirtualStoreNavigatorView>();
			rNavigatorView.title = Build.Text("Title", rNavigator.transform, Vector3.zero, "Shop");
			// The shadow is one unit right, one down and one unit deeper, so the title draws over
			// it.
			rNavigatorView.titleShadow = Build.Text("TitleShadow", rNavigator.transform, new Vector3(1, -1, 1), "Shop");
			rNavigatorView.guiTransformTitle = rNavigatorView.title.gameObject.AddComponent<gkGUITransform>();
			GameObject rReturn = Build.Quad("Return", rNavigator.transform, new Vector3(-70, -5, 0), new Vector2(30, 20), typeof(VirtualStoreReturnButtonAction), typeof(TextMesh));
			rReturn.GetComponent<TextMesh>().text = "Back";
			GameObject rCurrency = Build.Object("Currency", rRoot, new Vector3(115, 100, 0), typeof(gkGUITransform), typeof(VirtualStoreCurrencyAmountView));
			VirtualStoreCurrencyAmountView rCurrencyView = rCurrency.GetComponent<VirtualStoreCurrencyAmountView>();
			rCurrencyView.label = Build.Text("Amount", rCurrency.transform, Vector3.zero, "");
			rCurrencyView.guiTransformTextContainer = rCurrency.GetComponent<gkGUITransform>();
			// Buy Bucks and Free Bucks stack on the left at y 95 and 72; Remove Ads sits opposite
			// Free Bucks at x 125.
			GameObject rBuyBucks = Build.Quad("BuyBucks", rRoot, new Vector3(-125, 95, 0), new Vector2(60, 20), typeof(VirtualStoreBuyBucksButtonView), typeof(VirtualStoreBuyBucksButtonAction), typeof(TextMesh));
			rBuyBucks.GetComponent<TextMesh>().text = "Buy Bucks";
			GameObject rFreeBucks = Build.Quad("FreeBucks", rRoot, new Vector3(-125, 72, 0), new Vector2(60, 20), typeof(VirtualStoreFreeBucksButtonView), typeof(VirtualStoreFreeBucksButtonAction), typeof(TextMesh));
			rFreeBucks.GetComponent<TextMesh>().text = "Free Bucks";
			GameObject rRemoveAds = Build.Quad("RemoveAds", rRoot, new Vector3(125, 72, 0), new Vector2(60, 20), typeof(gkAdRemoveAds), typeof(TextMesh));
			rRemoveAds.GetComponent<TextMesh>().text = "Remove Ads";

			// The pop-up sits near the bottom edge, five units toward the camera, and its view
			// writes to the TextMesh on the same object.
			GameObject rPopUp = Build.Object("PopUpMessage", rRoot, new Vector3(0, -95, -5), typeof(VirtualStorePopUpMessageView), typeof(TextMesh));
			rPopUp.GetComponent<VirtualStorePopUpMessageView>().message = rPopUp.GetComponent<TextMesh>();

			// Categories and Items share one place and one 300 by 160 area; each selector gets its
			// own layout and its own template.
			GameObject rCategories = Build.Object("Categories", rRoot, new Vector3(0, 60, 0), typeof(gkGUITransform), typeof(gkGUILayout), typeof(VirtualStoreCategorySelectorView));
			rCategories.GetComponent<gkGUITransform>().size = new Vector2(300, 160);
			VirtualStoreCategorySelectorView rCategoryView = rCategories.GetComponent<VirtualStoreCategorySelectorView>();
			rCategoryView.categoryFiller.layout = rCategories.GetComponent<gkGUILayout>();
			rCategoryView.categoryFiller.template = CategoryTemplate();
			rCategoryView.backgroundRendererGameObject = rBackground;

			GameObject rItems = Build.Object("Items", rRoot, new Vector3(0, 60, 0), typeof(gkGUITransform), typeof(gkGUILayout), typeof(VirtualStoreItemSelectorView));
			rItems.GetComponent<gkGUITransform>().size = new Vector2(300, 160);
			VirtualStoreItemSelectorView rItemView = rItems.GetComponent<VirtualStoreItemSelectorView>();
			rItemView.itemFiller.layout = rItems.GetComponent<gkGUILayout>();
			rItemView.itemFiller.template = ItemTemplate();
			// The chained assignments give the row, the title and the description one shared
			// material per bought state.
			rItemView.materialBoughtStateTrue = rItemView.materialTitleBoughtStateTrue = rItemView.materialDescriptionBoughtStateTrue = Material("Bought");
			rItemView.materialBoughtStateFalse = rItemView.materialTitleBoughtStateFalse = rItemView.materialDescriptionBoughtStateFalse = Material("NotBought");
			rItemView.materialEquippedStateTrue = Material("Equipped");
			rItemView.materialEquippedStateFalse = Material("NotEquipped");

			// The store's chrome shows while it is open; its screens wake, then hide until their menu begins.
			OpenCloseMenu rOpenClose = rStore.GetComponent<OpenCloseMenu>();
			rOpenClose.isRecursive = true;
			// Only these six are activated when the store opens; the background, categories and
			// items are not in this list.
			rOpenClose.m_rObjectToActivates = new List<GameObject> { rNavigator, rCurrency, rBuyBucks, rFreeBucks, rRemoveAds, rPopUp };
			Activation rHide = rStore.GetComponent<Activation>();
			rHide.actionBeginEvent.handledEvent = gkSelectorHandleEvents.EEvent.Start;
			rHide.isRecursive = true;
			rHide.activate = false;
			// At Start this hides all nine recursively, the six chrome objects included.
			rHide.objectToActivates.gameObjects = new List<GameObject> { rBackground, rCategories, rItems, rNavigator, rCurrency, rBuyBucks, rFreeBucks, rRemoveAds, rPopUp };
			return UnityPlayer.MakePrefab(rStore);
		}

		private static gkGUITransform CategoryTemplate()
		{
			GameObject rCategory = Build.Object("Category", null, Vector3.zero, typeof(gkGUITransform), typeof(VirtualStoreCategoryView));
			// A category row is 300 by 26, and its 24-high button is centred at y -13, half the
			// row height.
			rCategory.GetComponent<gkGUITransform>().size = new Vector2(300, 26);
			VirtualStoreCategoryView rView = rCategory.GetComponent<VirtualStoreCategoryView>();
			GameObject rButton = Build.Quad("CategoryButton", rCategory.transform, new Vector3(0, -13, 0), new Vector2(300, 24),
				typeof(VirtualStoreCategoryButtonAction), typeof(VirtualStoreMoveCategoryButtonTop));
			VirtualStoreMoveCategoryButtonTop rMove = rButton.GetComponent<VirtualStoreMoveCategoryButtonTop>();
			rMove.moveEvent.handledEvent = gkSelectorHandleEvents.EEvent.TouchBegin;
			rMove.returnToPositionEvent.handledEvent = gkSelectorHandleEvents.EEvent.TouchEnd;
			rMove.localMovement = new Vector3(0, -1, 0);
			rView.categoryButtonAction = rButton.GetComponent<VirtualStoreCategoryButtonAction>();
			rView.categoryNameTextMesh = Build.Text("CategoryName", rCategory.transform, new Vector3(0, -13, -1), "");
			// The shadow text is offset one unit right and one down, and both texts are one unit
			// toward the camera.
			rView.categoryNameFormatTextMesh = Build.Text("CategoryNameShadow", rCategory.transform, new Vector3(1, -14, -1), "");
			rView.categoryTitleGUITransform = rView.categoryNameTextMesh.gameObject.AddComponent<gkGUITransform>();
			rView.categoryIconRenderer = Build.Object("CategoryIcon", rCategory.transform, new Vector3(-130, -13, -1), typeof(MeshRenderer)).GetComponent<MeshRenderer>();
			// The filler's template is typed gkGUITransform, so the prefab's own gkGUITransform is
			// returned rather than the GameObject.
			return UnityPlayer.MakePrefab(rCategory).GetComponent<gkGUITransform>();
		}

		/// An item: its header (title, price, icon, states; a tap toggles the description) and its description with the use button.
		private static gkGUITransform ItemTemplate()
		{
			GameObject rItem = Build.Object("Item", null, Vector3.zero, typeof(gkGUITransform), typeof(gkGUIWrap), typeof(VirtualStoreItemView));
			VirtualStoreItemView rView = rItem.GetComponent<VirtualStoreItemView>();
			GameObject rHeader = Build.Object("ItemHeader", rItem.transform, Vector3.zero, typeof(gkGUITransform));
			// The header is 30 high, and its 28-high title bar is centred at y -15.
			rHeader.GetComponent<gkGUITransform>().size = new Vector2(300, 30);
			GameObject rTitleBar = Build.Quad("ItemTitleBar", rHeader.transform, new Vector3(0, -15, 0), new Vector2(300, 28), typeof(VirtualStoreItemToggleDescription));
			rView.ItemTitleRectangleRenderer = rTitleBar.GetComponent<MeshRenderer>();
			rView.itemTitleTextMesh = Build.Text("ItemTitle", rHeader.transform, new Vector3(-40, -15, -1), "");
			// The price is a holder object, so its text and the coin icon 20 units to the right
			// move as one.
			rView.itemPrice = Build.Object("ItemPrice", rHeader.transform, new Vector3(100, -15, -1));
			rView.itemPriceTextMesh = Build.Text("ItemPriceText", rView.itemPrice.transform, Vector3.zero, "");
			rView.itemPriceCoinIconRenderer = Build.Object("ItemPriceCoin", rView.itemPrice.transform, new Vector3(20, 0, 0), typeof(MeshRenderer)).GetComponent<MeshRenderer>();
			rView.itemIconRenderer = Renderer("ItemIcon", rHeader.transform, new Vector3(-130, -15, -1));
			rView.itemBoughtStateRenderer = Renderer("ItemBoughtState", rHeader.transform, new Vector3(-145, -15, -1));
			rView.itemEquippedStateRenderer = Renderer("ItemEquippedState", rHeader.transform, new Vector3(140, -15, -1));
			rView.itemDescriptionOpenStateRenderer = Renderer("ItemDescriptionOpenState", rHeader.transform, new Vector3(145, -25, -1));
			rView.materialDescriptionOpen = Material("DescriptionOpen");
			rView.materialDescriptionClosed = Material("DescriptionClosed");

			// The description starts at y -30, right below the header. It is 40 high, with its
			// rectangle centred at y -20.
			GameObject rDescription = Build.Object("ItemDescription", rItem.transform, new Vector3(0, -30, 0), typeof(gkGUITransform), typeof(VirtualStoreItemDescriptionView));
			rDescription.GetComponent<gkGUITransform>().size = new Vector2(300, 40);
			rView.itemDescription = rDescription;
			rView.ItemDescriptionRectangle = Build.Quad("ItemDescriptionRectangle", rDescription.transform, new Vector3(0, -20, 0), new Vector2(300, 40)).GetComponent<MeshRenderer>();
			rView.itemDescriptionTextMesh = Build.Text("ItemDescriptionText", rDescription.transform, new Vector3(-40, -20, -1), "");
			GameObject rUse = Build.Quad("UseItem", rDescription.transform, new Vector3(110, -20, -2), new Vector2(60, 24), typeof(VirtualStoreUseItemButtonView), typeof(TextMesh));
			rUse.GetComponent<TextMesh>().text = "Use";
			return UnityPlayer.MakePrefab(rItem).GetComponent<gkGUITransform>();
		}

		/// The main camera: the menus' and the game's, with the leaderboard and Giftiz buttons, which move aside for the ad banner.
		private static GameObject MainCamera()
		{
			// The camera sits at z -100, behind the store at -90 and the interstitials at -95, and
			// the MainCamera tag lets Camera.main find it.
			GameObject rCamera = Build.Object("Main Camera", null, new Vector3(0, 0, -100), typeof(Camera), typeof(AudioSource), typeof(IntroMenu),
				typeof(LevelManagerScript), typeof(LevelMenu), typeof(CameraPersistenteReferences), typeof(OpenCloseStore), typeof(DontDestroy));
			rCamera.tag = "MainCamera";
			// An orthographic size of 100 gives a view 200 units high, from y -100 to 100 around
			// the camera.
			rCamera.GetComponent<Camera>().orthographicSize = 100.0f;
			LevelMenu rLevelMenu = rCamera.GetComponent<LevelMenu>();
			// LevelMenu starts disabled, and its four textures are blank ones named after their
			// buttons.
			rLevelMenu.enabled = false;
			rLevelMenu.TextureBackButtonUp = Build.Texture("Back");
			rLevelMenu.TextureBackButtonDown = Build.Texture("BackDown");
			rLevelMenu.TextureStoreButtonUp = Build.Texture("Store");
			rLevelMenu.TextureStoreButtonDown = Build.Texture("StoreDown");
			OpenCloseStore rOpenCloseStore = rCamera.GetComponent<OpenCloseStore>();
			rOpenCloseStore.isRecursive = true;
			// Opening the store deactivates the camera's objects recursively, and closing it turns
			// them back on.
			rOpenCloseStore.activationMode = OpenCloseStore.EActivationMode.DeactivateOnOpenActivateOnClose;

			// Both buttons hang under DisplaceByAdHud, so moving that one object moves them
			// together.
			GameObject rDisplace = Build.Object("DisplaceByAdHud", rCamera.transform, Vector3.zero, typeof(DisplaceByAdHud));
			// In local space the buttons are at y -80, 30 units in front of the camera and 240
			// units apart in x.
			GameObject rGameCenter = Build.Quad("GameCenterButton", rDisplace.transform, new Vector3(-130, -80, 30), new Vector2(36, 36), typeof(BeaverGameCenterShowLeaderboard));
			Renderer("Renderer", rGameCenter.transform, Vector3.zero);
			GameObject rGiftiz = Build.Quad("GiftizButton", rDisplace.transform, new Vector3(110, -80, 30), new Vector2(36, 36), typeof(GiftizButton));
			GiftizButton rGiftizButton = rGiftiz.GetComponent<GiftizButton>();
			rGiftizButton.giftizRenderer = Renderer("Renderer", rGiftiz.transform, Vector3.zero);
			rGiftizButton.giftizNaked = Build.Texture("GiftizNaked");
			rGiftizButton.giftizBadge = Build.Texture("GiftizBadge");
			rGiftizButton.giftizWarning = Build.Texture("GiftizWarning");
			CameraPersistenteReferences rReferences = rCamera.GetComponent<CameraPersistenteReferences>();
			rReferences.gameCenterButton = rGameCenter;
			rReferences.giftizButton = rGiftiz;
			return UnityPlayer.MakePrefab(rCamera);
		}

		/// The interstitial manager with its ad (free bucks or no thanks) and its help, shown in front of the camera.
		private static GameObject Interstitial()
		{
			GameObject rInterstitial = Build.Object("Interstitial", null, Vector3.zero, typeof(gkAdInterstitialManager));
			gkAdInterstitialManager rManager = rInterstitial.GetComponent<gkAdInterstitialManager>();
			rManager.interstitialAdDuration = 5.0f;
			rManager.interstitialHelpDuration = 3.0f;

			// The ad screen is a parentless 320 by 214 quad at z -95, five units in front of the
			// camera and in front of the store at -90.
			GameObject rAd = Build.Quad("InterstitialAd", null, new Vector3(0, 0, -95), new Vector2(320, 214), typeof(gkAdInterstitialRemainingWaitTimeView));
			// The wait-time view finds its text by child name, so this string must match the name
			// of the text made on the next line.
			rAd.GetComponent<gkAdInterstitialRemainingWaitTimeView>().remainingWaitTimeTextMesh.childName = "RemainingWaitTime";
			// Child positions are in the quad's scaled space: 0.4 across 320 by 214 puts the text
			// 128 right and 85.6 up from the centre.
			Build.Text("RemainingWaitTime", rAd.transform, new Vector3(0.4f, 0.4f, -1), "");
			Build.Text("AdText", rAd.transform, new Vector3(0, 0.2f, -1), "Get free Beaver Bucks!");
			GameObject rFreeBucks = Build.Object("AdFreeBucks", rAd.transform, new Vector3(-0.2f, -0.3f, -1), typeof(VirtualStoreFreeBucksButtonAction), typeof(TextMesh));
			// The scale is relative to the 320 by 214 parent, making the button 80 by about 25.7
			// units.
			rFreeBucks.transform.localScale = new Vector3(0.25f, 0.12f, 1);
			rFreeBucks.GetComponent<TextMesh>().text = "Free Bucks";
			// Interstitial is added to this action's pauseNamesOnWhichToBeActive list, as it is
			// for the No thanks action below.
			rFreeBucks.GetComponent<VirtualStoreFreeBucksButtonAction>().actionBeginEvent.pauseNamesOnWhichToBeActive.Add("Interstitial");
			GameObject rNoThanks = Build.Object("AdNoThanks", rAd.transform, new Vector3(0.2f, -0.3f, -1), typeof(BeaverNoFreeBucksButtonAction), typeof(TextMesh));
			rNoThanks.transform.localScale = new Vector3(0.25f, 0.12f, 1);
			rNoThanks.GetComponent<TextMesh>().text = "No thanks";
			rNoThanks.GetComponent<BeaverNoFreeBucksButtonAction>().actionBeginEvent.pauseNamesOnWhichToBeActive.Add("Interstitial");
			// The ad quad becomes a prefab of its own, apart from the manager's, and is the single
			// entry in adsToShow.
			rManager.adsToShow = new GameObject[] { UnityPlayer.MakePrefab(rAd) };

			// The help screen carries both the help view and the same wait-time view, wired to its
			// own RemainingWaitTime child.
			GameObject rHelp = Build.Quad("InterstitialHelp", null, new Vector3(0, 0, -95), new Vector2(320, 214), typeof(gkAdInterstitialHelpView), typeof(gkAdInterstitialRemainingWaitTimeView));
			rHelp.GetComponent<gkAdInterstitialRemainingWaitTimeView>().remainingWaitTimeTextMesh.childName = "RemainingWaitTime";
			Build.Text("RemainingWaitTime", rHelp.transform, new Vector3(0.4f, 0.4f, -1), "");
			Build.Text("HelpText", rHelp.transform, new Vector3(0, 0, -1), "Hold to raise the wave, let go to let it fall.");
			rManager.helpsToShow = new GameObject[] { UnityPlayer.MakePrefab(rHelp) };
			return UnityPlayer.MakePrefab(rInterstitial);
		}

		/// <summary>
		/// An object with a MeshRenderer, returned typed as Renderer.
		/// </summary>
		private static Renderer Renderer(string a_sName, Transform a_rParent, Vector3 a_f3LocalPosition)
		{
			return Build.Object(a_sName, a_rParent, a_f3LocalPosition, typeof(MeshRenderer)).GetComponent<MeshRenderer>();
		}

		private static Material Material(string a_sName)
		{
			// Each material has no shader and only a name, one per state it marks.
			Material rMaterial = new Material((Shader)null);
			rMaterial.name = a_sName;
			return rMaterial;
		}
	}
}
