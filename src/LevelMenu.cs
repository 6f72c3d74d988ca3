/*
 * Draws the level-select screen with OnGUI inside the main camera's pixel rect: five level icons,
 * a back button to scene 0 and a store button. Unlocked icons initialise the chosen level on
 * LevelManagerScript and load scene 2, while locked ones open the store's Level category. Unlock
 * flags come from store purchases at Start and again whenever the store closes. The component is
 * disabled while the store is open or a game scene is loaded.
 */
using UnityEngine;

public class LevelMenu : MonoBehaviour {

	public Texture2D TextureBackButtonUp; 
	public Texture2D TextureBackButtonDown;

	public Texture2D TextureStoreButtonUp;
	public Texture2D TextureStoreButtonDown;

	private LevelManagerScript LevelManager;

	private Vector2[] IconPosition = new Vector2[5];
	private Vector2 IconSize;

	private GUIStyle BackButtonStyle;
	private GUIStyle StoreButtonStyle;

	private Texture2D[] TextureIcon = new Texture2D[5];
	
	/// <summary>
	/// Resource names in level order; index i belongs to level i+1 and is appended to the
	/// Menu/Active, Menu/Up or Menu/Locked folder in Start.
	/// </summary>
	private string[] ActiveTextures ={"02-SheepSlide_DOWN", "01-RollingStones_DOWN", "03-HotSprings_DOWN", "04-JungleRide_DOWN", "05-VilleCity_DOWN"};
	private string[] NormalTextures ={"01-SheepSlide_UP",   "01-RollingStones_UP",   "03-HotSprings_UP",   "04-JungleRide_UP",   "05-VilleCity_UP"};
	private string[] LockedTextures ={"01-SheepSlide_LOCKED", "01-RollingStones_LOCKED", "03-HotSprings_LOCKED", "04-JungleRide_LOCKED", "05-VilleCity_LOCKED"};

	private GUIStyle[] Styles ={new GUIStyle(), new GUIStyle(), new GUIStyle(), new GUIStyle(), new GUIStyle()} ;
	private Texture2D[] LoadedLockedTextures = new Texture2D[5];

	private bool InGame = false;

	/// <summary>
	/// Index 0 is always unlocked; Start and OnStoreClose overwrite the other entries from
	/// purchases.
	/// </summary>
	public bool[] LevelActivated = new bool[]{true, false, false, false, false};

	private Camera m_rHUDCamera;

	void Awake()
	{
		m_rHUDCamera = Camera.main;

		// The store events are static, so the handlers are removed in OnDestroy to stop them
		// reaching a destroyed menu.
		VirtualStoreManager.onClose += OnStoreClose;
		VirtualStoreManager.onOpen += OnStoreOpen;
	}

	void OnDestroy()
	{
		VirtualStoreManager.onClose -= OnStoreClose;
		VirtualStoreManager.onOpen -= OnStoreOpen;
	}	

	void Start () {
		LevelManager = GetComponent<LevelManagerScript>();

		for(int i = 0; i < 5; i++)
		{
			TextureIcon[i] = Resources.Load("Menu/Level" + (i+1) + "Texture", typeof(Texture2D)) as Texture2D;			

			if(i > 0)
			{
				// Purchase ids are one-based, so index 2 checks the item Level3.
				if(VirtualStore.HasItemBeenBought("Level" + (i+1)))
				{
					LevelActivated[i] = true;
				}
				else
				{
					LevelActivated[i] = false;
				}
			}
			else
			{
				LevelActivated[i] = true;
			}

			Styles[i].normal.background = Resources.Load("Menu/Up/" + NormalTextures[i], typeof(Texture2D)) as Texture2D;
			Styles[i].active.background = Resources.Load("Menu/Active/" + ActiveTextures[i], typeof(Texture2D)) as Texture2D;
			LoadedLockedTextures[i] = Resources.Load("Menu/Locked/" + LockedTextures[i], typeof(Texture2D)) as Texture2D;
		}

		Rect hudCameraRect = m_rHUDCamera.pixelRect;
	
		// Offsets scale with camera width only, even vertically. For width 960 and height 640,
		// icon 0 sits at x = 480 - 450 = 30, y = 320 - 160 = 160, and IconSize is 260 square.
		IconPosition[0] = new Vector2(hudCameraRect.width/2 - 0.46875f*hudCameraRect.width, hudCameraRect.height/2 - 0.16666666666666666666666666666667f*hudCameraRect.width);
		IconPosition[1] = new Vector2(hudCameraRect.width/2 - 0.13541666666666666666666666666667f*hudCameraRect.width, hudCameraRect.height/2 - 0.16666666666666666666666666666667f*hudCameraRect.width);
		IconPosition[2] = new Vector2(hudCameraRect.width/2 + 0.19791666666666666666666666666667f*hudCameraRect.width, hudCameraRect.height/2 - 0.16666666666666666666666666666667f*hudCameraRect.width);
		IconPosition[3] = new Vector2(hudCameraRect.width/2 - 0.29166666666666666666666666666667f*hudCameraRect.width, hudCameraRect.height/2 + 0.07291666666666666666666666666667f*hudCameraRect.width);
		IconPosition[4] = new Vector2(hudCameraRect.width/2 + 0.05208333333333333333333333333333f*hudCameraRect.width, hudCameraRect.height/2 + 0.07291666666666666666666666666667f*hudCameraRect.width);

		IconSize = new Vector2(0.27083333333333333333333333333333f*hudCameraRect.width, 0.27083333333333333333333333333333f*hudCameraRect.width);		

		BackButtonStyle = new GUIStyle();
		BackButtonStyle.normal.background = TextureBackButtonUp ;
		BackButtonStyle.active.background = TextureBackButtonDown ;

		StoreButtonStyle = new GUIStyle();
		StoreButtonStyle.normal.background = TextureStoreButtonUp ;
		StoreButtonStyle.active.background = TextureStoreButtonDown ;
	}

	void OnLevelWasLoaded(int level)
	{
		// Scene 0 hides the menu, scene 1 shows it, and any other scene is treated as gameplay.
		if (level == 0) 
		{
			this.enabled = false;
			InGame = false;
		} 
		else if (level != 1) 
		{
			if(gameObject.GetComponent<CameraScript>() == null)
			{
				gameObject.AddComponent<CameraScript>();
			}
			gameObject.GetComponent<CameraScript>().enabled = true;
			gameObject.SetActiveRecursively(true);

			// After the whole hierarchy is reactivated, every child mesh renderer is hidden unless
			// it is tagged UnmanagedRenderer.
			foreach (MeshRenderer go in this.gameObject.transform.GetComponentsInChildren<MeshRenderer>()) 
			{
				if(go.tag != "UnmanagedRenderer")
					go.enabled = false;
			}

			InGame = true;
			this.enabled = false;
		} 
		else 
		{
			InGame = false;
			this.enabled = true;
		}
	}
	
	void OnGUI () 
	{
		// The layout from Start is relative, so the rect origin is added each frame to follow the
		// camera's viewport.
		Rect hudCameraRect = m_rHUDCamera.pixelRect;

		for(int i = 0; i < 5; i++)
		{
			if(LevelActivated[i])
			{
				if(GUI.Button(new Rect(IconPosition[i].x + hudCameraRect.x, IconPosition[i].y + hudCameraRect.y, IconSize.x, IconSize.y), string.Empty, Styles[i]))
				{
					// The zero-based index reaches LevelManager before scene 2 is loaded.
					LevelManager.InitLevel(i);
					Application.LoadLevel(2);
				}
			}
			else
			{
				// Locked icons draw their texture as button content with no style, so pressing
				// them shows no background change.
				if(GUI.Button(new Rect(IconPosition[i].x + hudCameraRect.x, IconPosition[i].y + hudCameraRect.y, IconSize.x, IconSize.y), LoadedLockedTextures[i], GUIStyle.none))
				{
					VirtualStoreManager.GoToCategoryByName("Level");
				}
			}
		}

		// Back button: at width 960 its rect starts at 40, 10 and is 160 square.
		if(GUI.Button(new Rect(0.04166666666666666666666666666667f*hudCameraRect.width + hudCameraRect.x, 0.01041666666666666666666666666667f*hudCameraRect.width + hudCameraRect.y, 0.16666666666666666666666666666667f*hudCameraRect.width, 0.16666666666666666666666666666667f*hudCameraRect.width), string.Empty, BackButtonStyle))
		{
			Application.LoadLevel(0);
		}

		if(GUI.Button(new Rect(0.75f*hudCameraRect.width + hudCameraRect.x, 0.00416666666666666666666666666667f*hudCameraRect.width + hudCameraRect.y, 0.16666666666666666666666666666667f*hudCameraRect.width, 0.16666666666666666666666666666667f*hudCameraRect.width), string.Empty, StoreButtonStyle))
		{
			VirtualStoreManager.OpenStore();
		}
	}

	void OnStoreClose()
	{
		// Same unlock rule as Start, so purchases made in the store take effect on return.
		for(int i = 0; i < 5; i++)
		{
			if(i > 0)
			{
				if(VirtualStore.HasItemBeenBought("Level" + (i+1)))
				{
					LevelActivated[i] = true;
				}
				else
				{
					LevelActivated[i] = false;
				}
			}
			else
			{
				LevelActivated[i] = true;
			}
		}

		// The menu is not re-enabled during gameplay, where OnLevelWasLoaded keeps it off.
		if(!InGame)
		{
			this.enabled = true;
		}
	}
	
	void OnStoreOpen()
	{
		this.enabled = false;
	}
}
