/*
 * In-process tests of the virtual store. OpenStore builds the manager, imports the catalog from
 * the "Store" folder and sets up an item list cloned from a template. ItemViews opens a category
 * and returns the active views, UseButton opens an item's description to reach its use button, and
 * Tap touches that button's screen point over two frames. The static store handlers are cleared in
 * each setup so none left by an earlier test remains.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

namespace Beaver.Tests
{
	/// The store as the game joins it: the catalog imported by VirtualStoreManager.ImportStore, the item list of a category, the use button of an item.
	public class VirtualStoreTests
	{
		private VirtualStoreManager m_rManager;
		private VirtualStoreItemSelectorView m_rSelector;
		/// <summary>
		/// The last pop-up text, recorded through onPopUpMessage.
		/// </summary>
		private string m_sPopUp;

		[Fact]
		public void TheImportReadsCategoriesItemsInFolderOrderAndFieldsWithEveryIdentifierTheGameAsksFor()
		{
			OpenStore();
			List<VirtualStoreCategory> oCategories = m_rManager.virtualStore.categories;
			Assert.Equal(new[] { "Bonus", "Upgrades", "Extras", "Skins", "Level", "Get Bucks" }, oCategories.Select(c => c.name));
			// Category 1 is Upgrades, and its tenth item is the first step of the MagnetismPower
			// sequence.
			VirtualStoreItem rItem = oCategories[1].items[9];
			Assert.Equal(new object[] { "Magnetism Power I", VirtualStoreItem.EItemType.Sequence, "MagnetismPower1", "MagnetismPower", 1, 1000.0f },
				new object[] { rItem.name, rItem.type, rItem.identifier, rItem.groupName, rItem.sequenceIndex, rItem.price });
			VirtualStoreItem rPack = oCategories[5].items[0];
			Assert.True(rPack.isAMoneyPack && rPack.isInAppPurchase && rPack.quantity == 10000 && rPack.price == 0.99f && rPack.inAppPurchaseName == "BeaverBucks10000");
			UnityPlayer.platform = RuntimePlatform.Android;
			// The in-app name depends on the platform read at the time, so the same item gives the
			// Android id here.
			Assert.Equal("beaver_bucks_10000", rPack.inAppPurchaseName);

			List<VirtualStoreItem> oItems = oCategories.SelectMany(c => c.items).ToList();
			// "Accounting Certificate" holds a space, so it is appended after the split.
			foreach(string sIdentifier in "Dynamite Magnetism Switch Speed Bomb Continue Level2 Level3 Level4 Level5".Split(' ').Append("Accounting Certificate"))
			{
				Assert.Contains(oItems, i => i.identifier == sIdentifier && i.type != VirtualStoreItem.EItemType.Sequence);
			}
			foreach(string sGroup in "SwitchCoolDown MagnetismCoolDown SpeedCoolDown BombCoolDown DynamiteCoolDown SwitchPower MagnetismPower SpeedPower LifeContainer".Split(' '))
			{
				// Each upgrade group holds its sequence steps 1, 2, 3 in order.
				Assert.Equal(new[] { 1, 2, 3 }, oItems.Where(i => i.groupName == sGroup && i.type == VirtualStoreItem.EItemType.Sequence).Select(i => i.sequenceIndex));
			}
			CloseStore();
		}

		[Fact]
		public void EachItemTypeIsBoughtWithEnoughBucksAndRefusedWithTooFew()
		{
			OpenStore();
			VirtualStoreCurrency.CreditCurrency(6500);
			GameObject rButton = UseButton("Level", "Level 2");
			Tap(rButton);
			// 6500 - 5000 for Level 2 leaves 1500.
			Assert.True(VirtualStore.HasItemBeenBought("Level2") && VirtualStoreCurrency.currencyAmount == 1500);
			Assert.Equal("purchaseSuccessfulSound", PlayedSound());
			// A bought level's use button is hidden.
			Assert.False(rButton.active);
			Tap(UseButton("Level", "Level 3"));
			Assert.Equal("Not enough B-BUCKs ?!", m_sPopUp);
			Assert.Equal("notEnoughMoneySound", PlayedSound());
			Assert.False(VirtualStore.HasItemBeenBought("Level3"));
			rButton = UseButton("Bonus", "Dynamite");
			Tap(rButton);
			Tap(rButton);
			// The balance goes from 1,500 to 500 over two taps, so each dynamite buy costs 500.
			Assert.True(VirtualStore.GetItemQuantity("Dynamite") == 10 && VirtualStoreCurrency.currencyAmount == 500);
			m_sPopUp = null;
			Tap(UseButton("Bonus", "Bomb"));
			// With 500 left, the bomb is refused with a pop-up and none is added.
			Assert.True(m_sPopUp != null && VirtualStore.GetItemQuantity("Bomb") == 0);
			Tap(UseButton("Get Bucks", "Handful of Bucks"));
			// Handful of Bucks is an in-app pack, and unpaid it leaves the balance unchanged.
			Assert.Equal(500, VirtualStoreCurrency.currencyAmount);
			CloseStore();
		}

		[Fact]
		public void ASequenceIsOfferedAndBoughtOnlyInOrder()
		{
			OpenStore();
			VirtualStoreCurrency.CreditCurrency(20000);
			Assert.Equal(new[] { "Switch Cooldown I", "Switch Power I", "Magnetism Cooldown I" }, ItemViews("Upgrades").Take(3).Select(v => v.GrabItem().name));
			// Only the first step of the Life Container sequence is offered before any is bought.
			Assert.Equal(new[] { "Life Container I", "Accounting Certificate" }, ItemViews("Extras").Select(v => v.GrabItem().name));
			Tap(UseButton("Extras", "Life Container I"));
			// Once a step is bought it stays listed and the next one is offered after it.
			Assert.Equal(new[] { "Life Container I", "Life Container II", "Accounting Certificate" }, ItemViews("Extras").Select(v => v.GrabItem().name));
			Tap(UseButton("Extras", "Life Container II"));
			Assert.Equal(2, VirtualStore.GetCurrentSequenceIndex("LifeContainer"));
			// 20000 - 13000 = 7000 was spent on the first two steps.
			Assert.Equal(13000, VirtualStoreCurrency.currencyAmount);
			// The Extras list then shows I, II, III and the certificate.
			Assert.Equal(4, ItemViews("Extras").Count);
			CloseStore();
		}

		[Fact]
		public void FreeSkinsAreOwnedAndEquippedAndAnOwnedOneIsEquippedInItsGroupOnly()
		{
			OpenStore();
			Assert.True(VirtualStore.HasItemBeenBought("Classic") && VirtualStore.HasItemBeenBought("Wood") && !VirtualStore.HasItemBeenBought("Ninja"));
			Assert.Equal("Classic", VirtualStore.GetEquippedItemName("BeaverSkin"));
			Assert.Equal("Wood", VirtualStore.GetEquippedItemName("BeaverSurf"));
			VirtualStoreCurrency.CreditCurrency(3000);
			GameObject rButton = UseButton("Skins", "Ninja Beaver");
			Tap(rButton);
			// The 3000 credited buys Ninja exactly, leaving 0.
			Assert.True(VirtualStore.HasItemBeenBought("Ninja") && VirtualStoreCurrency.currencyAmount == 0);
			// Tapping an owned skin equips it in its own group only.
			Tap(rButton);
			Assert.Equal("Ninja", VirtualStore.GetEquippedItemName("BeaverSkin"));
			Assert.Equal("Wood", VirtualStore.GetEquippedItemName("BeaverSurf"));
			Assert.Equal("itemEquippedSound", PlayedSound());
			Assert.False(rButton.active);
			// Classic is already owned, so the tap equips it back at no cost.
			Tap(UseButton("Skins", "Classic Beaver"));
			Assert.Equal("Classic", VirtualStore.GetEquippedItemName("BeaverSkin"));
			CloseStore();
		}

		[Fact]
		public void DestroyedStoreViewsLeaveTheStoreEvents()
		{
			UnityPlayer.Reset();
			VirtualStoreManager.onOpen = null;
			// One slot per store menu, indexed by EVirtualStoreMenu, sized by its Count.
			VirtualStoreManager.onMenuBegin = new VirtualStoreManager.VirtualStoreManagerHandler[(int)VirtualStoreManager.EVirtualStoreMenu.Count];
			VirtualStoreManager.onMenuEnd = new VirtualStoreManager.VirtualStoreManagerHandler[(int)VirtualStoreManager.EVirtualStoreMenu.Count];
			// The views are added together and subscribe to the static store events.
			GameObject rViews = new GameObject("Views", typeof(VirtualStoreActivationOnOpen), typeof(VirtualStoreBuyBucksButtonView), typeof(VirtualStoreNavigatorView),
				typeof(VirtualStoreCategorySelectorView));
			rViews.GetComponent<VirtualStoreCategorySelectorView>().backgroundRendererGameObject = new GameObject("Background");
			// the category selector, once its menu has begun, waits for its end
			VirtualStoreManager.onMenuBegin[(int)VirtualStoreManager.EVirtualStoreMenu.CategorySelector]();
			Assert.NotNull(VirtualStoreManager.onOpen);
			UnityPlayer.Reset();
			// Reset destroys the views, and each must have removed its handler for every slot to
			// be null.
			Assert.Null(VirtualStoreManager.onOpen);
			Assert.All(VirtualStoreManager.onMenuBegin.Concat(VirtualStoreManager.onMenuEnd), Assert.Null);
		}

		/** The store as the game makes it (with the purchases manager): inspector values set, the catalog imported, then woken; and its item list. **/
		private void OpenStore()
		{
			UnityPlayer.Reset();
			UnityPlayer.OpenPrefs(null);
			VirtualStoreManager.onOpen = VirtualStoreManager.onClose = null;
			VirtualStoreManager.onMenuBegin = new VirtualStoreManager.VirtualStoreManagerHandler[(int)VirtualStoreManager.EVirtualStoreMenu.Count];
			VirtualStoreManager.onMenuEnd = new VirtualStoreManager.VirtualStoreManagerHandler[(int)VirtualStoreManager.EVirtualStoreMenu.Count];
			VirtualStoreManager.onPopUpMessage = delegate(string a_sMessage) { m_sPopUp = a_sMessage; };
			GameObject rCamera = new GameObject("Camera", typeof(Camera));
			rCamera.tag = "MainCamera";
			rCamera.transform.position = new Vector3(0, 0, -10);
			new GameObject("Purchases").AddComponent<gkInAppPurchaseManager>();
			GameObject rStore = new GameObject("VirtualStore");
			// The object stays inactive so ImportStore runs before the manager wakes.
			rStore.active = false;
			m_rManager = rStore.AddComponent<VirtualStoreManager>();
			m_rManager.virtualStore = new VirtualStore { storeDirectory = "Store", virtualCurrency = new VirtualStoreCurrency() };
			// Each VirtualStoreSound field gets a clip named after the field, so PlayedSound can
			// tell which one played.
			foreach(FieldInfo rField in typeof(VirtualStoreManager).GetFields().Where(f => f.FieldType == typeof(VirtualStoreSound)))
			{
				rField.SetValue(m_rManager, new VirtualStoreSound { clip = new AudioClip { name = rField.Name } });
			}
			m_rManager.ImportStore();
			rStore.active = true;

			// The item list's template: an item view with its texts and renderers, its price, and its description holding the use button.
			GameObject rView = new GameObject("ItemView");
			GameObject rButton = new GameObject("UseButton");
			rButton.transform.parent = new GameObject("Description").transform;
			rButton.transform.parent.parent = rView.transform;
			rButton.transform.localScale = new Vector3(0.5f, 0.5f, 1);
			new GameObject("Price").transform.parent = rView.transform;
			UnityPlayer.MakePrefab(rView);
			VirtualStoreItemView rItemView = rView.AddComponent<VirtualStoreItemView>();
			// One TextMesh and one MeshRenderer serve every text and renderer slot.
			rItemView.itemTitleTextMesh = rItemView.itemPriceTextMesh = rItemView.itemDescriptionTextMesh = rView.AddComponent<TextMesh>();
			rItemView.itemPriceCoinIconRenderer = rItemView.itemIconRenderer = rItemView.itemBoughtStateRenderer = rItemView.itemEquippedStateRenderer =
				rItemView.itemDescriptionOpenStateRenderer = rItemView.ItemTitleRectangleRenderer = rItemView.ItemDescriptionRectangle = rView.AddComponent<MeshRenderer>();
			rItemView.itemPrice = rView.transform.Find("Price").gameObject;
			rItemView.itemDescription = rButton.transform.parent.gameObject;
			rItemView.itemDescription.AddComponent<VirtualStoreItemDescriptionView>();
			// The use button takes taps under the VirtualStore pause name.
			rButton.AddComponent<VirtualStoreUseItemButtonView>().actionBeginEvent.pauseNamesOnWhichToBeActive.Add("VirtualStore");
			rView.AddComponent<gkGUIWrap>();
			GameObject rList = new GameObject("ItemSelector", typeof(gkGUITransform), typeof(gkGUILayout));
			m_rSelector = rList.AddComponent<VirtualStoreItemSelectorView>();
			// The filler clones the item view template once for each item of the category.
			m_rSelector.itemFiller = new gkGUILayoutFiller { layout = rList.GetComponent<gkGUILayout>(), template = rView.AddComponent<gkGUITransform>() };
		}

		private static void CloseStore()
		{
			VirtualStoreManager.CloseStore();
			VirtualStoreManager.onPopUpMessage = null;
			// The step lets the closing run before the next test resets.
			UnityPlayer.Step();
		}

		/** Opens a category (and the store on it): the item views shown. **/
		private List<VirtualStoreItemView> ItemViews(string a_sCategory)
		{
			VirtualStoreManager.GoToCategory(m_rManager.virtualStore.categories.Find(c => c.name == a_sCategory));
			UnityPlayer.Step();
			// Inactive children are searched too, then filtered, so only the views shown are
			// returned.
			return m_rSelector.GetComponentsInChildren<VirtualStoreItemView>(true).Where(v => v.gameObject.active).ToList();
		}

		/** Opens the description of an item shown: its use button. **/
		private GameObject UseButton(string a_sCategory, string a_sItem)
		{
			// Single throws when the item is missing or listed twice.
			VirtualStoreItemView rItemView = ItemViews(a_sCategory).Single(v => v.GrabItem().name == a_sItem);
			m_rSelector.ToggleDescription(rItemView, true);
			UnityPlayer.Step();
			return rItemView.itemDescription.GetComponentInChildren<VirtualStoreUseItemButtonView>().gameObject;
		}

		private static void Tap(GameObject a_rObject)
		{
			Vector3 f3Screen = Camera.main.WorldToScreenPoint(a_rObject.transform.position);
			UnityPlayer.Touch(true, new Vector2(f3Screen.x, f3Screen.y));
			UnityPlayer.Step();
			// The release happens at the same point, so it counts as an end, not a cancel.
			UnityPlayer.Touch(false, new Vector2(f3Screen.x, f3Screen.y));
			UnityPlayer.Step();
		}

		private string PlayedSound()
		{
			AudioSource rSource = m_rManager.GetComponent<AudioSource>();
			// Returns null when no clip is playing.
			return rSource.isPlaying ? rSource.clip.name : null;
		}
	}
}
