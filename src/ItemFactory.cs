using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Object pool for every spawnable item. Each kind has an Active list and a Free list, and a pooled
/// object sits in exactly one of the pair. Instantiate* takes the last Free entry or, when that
/// list is empty, clones the prefab. Destroy* hides the object and moves it from Active back to
/// Free, so objects are reused and are not destroyed through this class.
/// </summary>
public class ItemFactory : MonoBehaviour {

	public LevelManagerScript LevelManager;
	public PlayerScript Player;
	
	/// <summary>
	/// Pre-built pool sizes, used only by InitFactory. Gling pools reuse the coin counts and Paf
	/// pools reuse the malus counts, so each coin size has as many glings as coins and each malus
	/// size as many pafs as malus. With these values InitFactory clones 550 coins, 550 glings, 100
	/// malus, 100 pafs, 75 elements, 75 small elements, 175 explosions, 6 bonuses and 5 launchable
	/// dynamites, 1636 objects in all.
	/// </summary>
	private int NbSmallCoinsInPool = 500;
	private int NbCoinsInPool = 30;
	private int NbBigCoinsInPool = 20;
	private int NbSmallMalusInPool = 50;
	private int NbMalusInPool = 30;
	private int NbBigMalusInPool = 20;
	private int NbElementsInPool = 75;
	private int NbSmallElementsInPool = 75;
	private int NbExplosionsInPool = 175;
	/// <summary>
	/// Public, so it can be set in the inspector, but it is read only inside InitFactory. Changing
	/// it after InitFactory has run leaves the pre-built count as it was.
	/// </summary>
	public int NbLaunchableDynamiteInPool = 5;
	
	/// <summary>
	/// With one object of each bonus kind, a second bomb, magnet, speed, switch, dynamite or life
	/// requested while the first is still active goes through the cloning path of its Instantiate
	/// method.
	/// </summary>
	private int NbOfEachBonusInPool = 1;
	
	/// <summary>
	/// While a magnet is active, every coin of every size uses this one radius instead of its own
	/// entry in ColliderRadiusCoins.
	/// </summary>
	public float RadiusMagnetism = 100.0f;
	
	public Material BigMaterialItems;
	public Material MalusMaterial;
	private Material MalusStandMaterial;
	
	/// <summary>
	/// Indexed by coin Size: 0 small, 1 normal, 2 big. These are the base radii that
	/// DecreaseMagnetism puts back and that GetRadiusCoinsCollider returns.
	/// </summary>
	private float[] ColliderRadiusCoins = {3.0f, 7.0f, 10.0f};
	private float[] ColliderRadiusMalus = {5.0f, 7.0f, 10.0f};
	/// <summary>
	/// Paired by index with ColliderRadiusMalus. Malus Size 0, 1 and 2 take entry 0, 1 and 2 of
	/// both arrays.
	/// </summary>
	private Vector3[] ColliderCenterMalus = { new Vector3(-1, 0, 0), new Vector3(-1, 0, 0), new Vector3(-2, 0, 0) };
	
	private List<GameObject> ActiveSmallMalus;    // < Succion bonus for small Malus
	private List<GameObject> ActiveMalus;         // < Succion bonus for normal Malus
	private List<GameObject> ActiveBigMalus;      // < Succion bonus for big Malus
	
	private List<GameObject> FreeSmallMalus;    // < Available small Succion bonus for small Malus
	private List<GameObject> FreeMalus;         // < Available small Succion bonus for normal Malus
	private List<GameObject> FreeBigMalus;      // < Available small Succion bonus for big Malus
	
	private List<GameObject> ActiveSmallCoins;    // < Coins bonus for small Coins
	private List<GameObject> ActiveCoins;         // < Coins bonus for normal Coins
	private List<GameObject> ActiveBigCoins;      // < Coins bonus for big Coins
	
	private List<GameObject> FreeSmallCoins;    // < Available small Coins bonus for small Coins
	private List<GameObject> FreeCoins;         // < Available small Coins bonus for normal Coins
	private List<GameObject> FreeBigCoins;      // < Available small Coins bonus for big Coins

	private List<GameObject> ActiveLaunchableDynamite;  // < Bonus Item `LaunchableDynamite' list
	private List<GameObject> FreeLaunchableDynamite;    // < Bonus Item `LaunchableDynamite' Free list

	private List<GameObject> ActiveDynamite;            // < Bonus Item `Dynamite' list
	private List<GameObject> FreeDynamite;              // < Bonus Item `Dynamite' Free list

	private List<GameObject> ActiveElements;              // < Elements list
	private List<GameObject> FreeElements;                // < Free Elements list
	
	private List<GameObject> ActiveSmallElements;              // < SMall Elements list
	private List<GameObject> FreeSmallElements;                // < Free Small Elements list
	
	private List<GameObject> ActiveExplosions;            // < Explosions list
	private List<GameObject> FreeExplosions;              // < Free Explosions list

	private List<GameObject> ActiveSmallGling;              // < Small Glings list
	private List<GameObject> ActiveGling;                   // < Glings list
	private List<GameObject> ActiveBigGling;                // < Big Glings list
	
	private List<GameObject> FreeSmallGling;              // < Free Small Glings list
	private List<GameObject> FreeGling;                   // < Free Glings list
	private List<GameObject> FreeBigGling;                // < Free Big Glings list

	private List<GameObject> ActiveSmallPaf;              // < Small Pafs list
	private List<GameObject> ActivePaf;                   // < Pafs list
	private List<GameObject> ActiveBigPaf;                // < Big Pafs list

	private List<GameObject> FreeSmallPaf;              // < Free Small Pafs list
	private List<GameObject> FreePaf;                   // < Free Pafs list
	private List<GameObject> FreeBigPaf;                // < Free Big Pafs list

	private List<GameObject> FreeBomb;        // < Free Bomb's Bonus list
	private List<GameObject> ActiveBomb;      // < Bombs Bonus list

	private List<GameObject> FreeMagnet;      // < Free Magnet's Bonus list
	private List<GameObject> ActiveMagnet;    // < Magnet Bonus list

	private List<GameObject> FreeSpeed;       // < Free Speed's Bonus list
	private List<GameObject> ActiveSpeed;     // < Speed Bonus list

	private List<GameObject> FreeSwitch;      // < Free Switch's Bonus list
	private List<GameObject> ActiveSwitch;    // < Switch Bonus list

	private List<GameObject> FreeLife;      // < Free Life's Bonus list
	private List<GameObject> ActiveLife;    // < Life Bonus list

	/// <summary>
	/// Free objects are parented under these holders. All three coin sizes share FreeCoinsGO, all
	/// malus sizes share FreeMalusGO, all glings share FreeGlingGO and all pafs share FreePafGO.
	/// Only the Lists tell the sizes apart.
	/// </summary>
	private GameObject FreeMalusGO;           // < The Game Object on which all free Malus are linked to
	private GameObject FreeCoinsGO;           // < The Game Object on which all free Coins are linked to
	private GameObject FreeElementsGO;        // < The Game Object on which all free Elements are linked to
	private GameObject FreeSmallElementsGO;   // < The Game Object on which all free Small Elements are linked to
	private GameObject FreeGlingGO;           // < The Game Object on which all free Gling are linked to
	private GameObject FreePafGO;             // < The Game Object on which all free Paf are linked to
	private GameObject FreeExplosionsGO;      // < The Game Object on which all free Explosions are linked to
	private GameObject FreeBombGO;            // < The Game Object on which all free Bombs are linked to
	private GameObject FreeMagnetGO;          // < The Game Object on which all free Magnets are linked to
	private GameObject FreeSpeedGO;           // < The Game Object on which all free Speeds are linked to
	private GameObject FreeSwitchGO;          // < The Game Object on which all free Switchs are linked to
	private GameObject FreeDynamiteGO;        // < The Game Object on which all free Dynamites are linked to
	private GameObject FreeLaunchableDynamiteGO; // < The Game Object on which all free LaunchableDynamites are linked to
	private GameObject FreeLifeGO;            // < The Game Object on which all free Lifes are linked to
	
	public GameObject SmallMalusPrefab;       // < The Small Malus Prefab
	public GameObject MalusPrefab;            // < The Malus Prefab
	public GameObject BigMalusPrefab;         // < The Big Malus Prefab

	public GameObject SmallCoinsPrefab;       // < The Small Coins Prefab
	public GameObject CoinsPrefab;            // < The Coins Prefab
	public GameObject BigCoinsPrefab;         // < The Big Coins Prefab

	public GameObject SmallGlingPrefab;       // < The Small Gling Prefab
	public GameObject GlingPrefab;            // < The Gling Prefab
	public GameObject BigGlingPrefab;         // < The Big Gling Prefab
	
	public GameObject ElementPrefab;          // < The Element Prefab
	public GameObject SmallElementPrefab;     // < The Small Element Prefab

	public GameObject SmallPafPrefab;       // < The Small Paf Prefab
	public GameObject PafPrefab;            // < The Paf Prefab
	public GameObject BigPafPrefab;         // < The Big Paf Prefab

	public GameObject ExplosionPrefab;        // < The Explosion Prefab
	public GameObject BombPrefab;             // < The Bomb Prefab
	public GameObject MagnetPrefab;           // < The Magnet Prefab
	public GameObject SpeedPrefab;            // < The Speed Prefab
	public GameObject SwitchPrefab;            // < The Switch Prefab
	public GameObject DynamitePrefab;            // < The Dynamite Prefab
	public GameObject LaunchableDynamitePrefab;  // < The LaunchableDynamite Prefab
	public GameObject LifePrefab;            // < The Life Prefab

	private bool MalusAnimated;              // < Variable defining if malus are animated or simple stand upright
	
	/// <summary>
	/// A single Mesh loaded once in InitFactory. InstantiateElement assigns this same object to
	/// every element it hands out, so the elements share it.
	/// </summary>
	private Mesh BigMeshElement;
	
	private BonusManagerScript BonusManager; // < The BonusManagerScript attached on the camera
	// Use this for initialization
	public void Start () {
		// BonusManager stays null until Start has run. Any bonus handed out before then gets a
		// null bonusManager.
		BonusManager = gameObject.GetComponent<BonusManagerScript>();
	}
	
	/*!
	  @brief Function Called when All elements are initialized to Have distinct Mesh < br />
	  It waits for All items to be load in Pool as all Item are Spawned Desactivated (other wise can't get there mesh and set uv)
	*/
	private void CreateAllMeshInstances()
	{
		// UV coordinates of a quad
		Vector2[] uvs = new Vector2[4] {
		new Vector2 (0, 1),
		new Vector2 (1, 1),
		new Vector2 (0, 0),
		new Vector2 (1, 0)
		};
		
		// Gives each pooled item a quad UV layout on a mesh of its own. It only reaches objects
		// already in the Free lists, so it has to run after InitFactory has filled them. Items
		// that are active at that moment are skipped. Each item needs a MeshFilter on its first
		// child, or GetChild(0) or the component access fails.
		for(int i = 0; i < FreeSmallCoins.Count; i++)
		{
			// Reading MeshFilter.mesh, rather than sharedMesh, makes Unity give this object a
			// private copy of the mesh on first access. Because of that, the uv write changes only
			// this clone and not the prefab's mesh.
			Mesh TmpMesh = FreeSmallCoins[i].transform.GetChild(0).GetComponent<MeshFilter>().mesh;
			TmpMesh.uv = uvs;
		}
		for(int j = 0; j < FreeCoins.Count; j++)
		{
			Mesh TmpMesh2 = FreeCoins[j].transform.GetChild(0).GetComponent<MeshFilter>().mesh;
			TmpMesh2.uv = uvs;
		}
		for(int k = 0; k < FreeBigCoins.Count; k++)
		{
			Mesh TmpMesh3 = FreeBigCoins[k].transform.GetChild(0).GetComponent<MeshFilter>().mesh;
			TmpMesh3.uv = uvs;
		}
		
		for(int l = 0; l < FreeSmallMalus.Count; l++)
		{
			Mesh TmpMesh4 = FreeSmallMalus[l].transform.GetChild(0).GetComponent<MeshFilter>().mesh;
			TmpMesh4.uv = uvs;
		}
		for(int m = 0; m < FreeMalus.Count; m++)
		{
			Mesh TmpMesh5 = FreeMalus[m].transform.GetChild(0).GetComponent<MeshFilter>().mesh;
			TmpMesh5.uv = uvs;
		}
		for(int n = 0; n < FreeBigMalus.Count; n++)
		{
			Mesh TmpMesh6 = FreeBigMalus[n].transform.GetChild(0).GetComponent<MeshFilter>().mesh;
			TmpMesh6.uv = uvs;
		}
		
		for(int o = 0; o < FreeDynamite.Count; o++)
		{
			Mesh TmpMesh17 = FreeDynamite[o].transform.GetChild(0).GetComponent<MeshFilter>().mesh;
			TmpMesh17.uv = uvs;
		}
		for(int oo = 0; oo < FreeLaunchableDynamite.Count; oo++)
		{
			Mesh TmpMesh17b = FreeLaunchableDynamite[oo].transform.GetChild(0).GetComponent<MeshFilter>().mesh;
			TmpMesh17b.uv = uvs;
		}		
		
		for(int p = 0; p < FreeElements.Count; p++)
		{
			Mesh TmpMesh7 = FreeElements[p].transform.GetChild(0).GetComponent<MeshFilter>().mesh;
			TmpMesh7.uv = uvs;
		}
		
		for(int pp = 0; pp < FreeSmallElements.Count; pp++)
		{
			Mesh TmpMesh77 = FreeSmallElements[pp].transform.GetChild(0).GetComponent<MeshFilter>().mesh;
			TmpMesh77.uv = uvs;
		}
		
		for(int q = 0; q < FreeSmallGling.Count; q++)
		{
			Mesh TmpMesh8 = FreeSmallGling[q].transform.GetChild(0).GetComponent<MeshFilter>().mesh;
			TmpMesh8.uv = uvs;
		}
		for(int r = 0; r < FreeGling.Count; r++)
		{
			Mesh TmpMesh9 = FreeGling[r].transform.GetChild(0).GetComponent<MeshFilter>().mesh;
			TmpMesh9.uv = uvs;
		}
		for(int s = 0; s < FreeBigGling.Count; s++)
		{
			Mesh TmpMesh10 = FreeBigGling[s].transform.GetChild(0).GetComponent<MeshFilter>().mesh;
			TmpMesh10.uv = uvs;
		}
		
		for(int t = 0; t < FreeSmallPaf.Count; t++)
		{
			Mesh TmpMesh11 = FreeSmallPaf[t].transform.GetChild(0).GetComponent<MeshFilter>().mesh;
			TmpMesh11.uv = uvs;
		}
		for(int u = 0; u < FreePaf.Count; u++)
		{
			Mesh TmpMesh12 = FreePaf[u].transform.GetChild(0).GetComponent<MeshFilter>().mesh;
			TmpMesh12.uv = uvs;
		}
		for(int v = 0; v < FreeBigPaf.Count; v++)
		{
			Mesh TmpMesh13 = FreeBigPaf[v].transform.GetChild(0).GetComponent<MeshFilter>().mesh;
			TmpMesh13.uv = uvs;
		}
		
		for(int w = 0; w < FreeExplosions.Count; w++)
		{
			Mesh TmpMesh14 = FreeExplosions[w].transform.GetChild(0).GetComponent<MeshFilter>().mesh;
			TmpMesh14.uv = uvs;
		}
	}


	/*! 
	 * 	@brief Initialize Factory
	 *	It initializes the internal Lists, Create all items into the number specified, and associate them Meshes from textures
	 */
	public void InitFactory () {
		// Both references are overwritten here, whatever was set in the inspector. Player must be
		// a component on this same GameObject, and Camera.main needs a camera tagged MainCamera
		// that carries LevelManagerScript.
		Player = gameObject.GetComponent<PlayerScript>();                                    // < Get access to PlayerScript attached to Player Object
		LevelManager = Camera.main.GetComponent<LevelManagerScript>();   // < Store LevelManager from Main Camera Game Object
		
		ActiveSmallMalus = new List<GameObject>();		// < Succion bonus for small Malus
		FreeSmallMalus = new List<GameObject>();
		ActiveMalus = new List<GameObject>();         // < Succion bonus for normal Malus
		FreeMalus = new List<GameObject>();
		ActiveBigMalus = new List<GameObject>();      // < Succion bonus for big Malus
		FreeBigMalus = new List<GameObject>();
		
		ActiveSmallCoins = new List<GameObject>();		// < Coins bonus for small Coins
		FreeSmallCoins = new List<GameObject>();
		ActiveCoins = new List<GameObject>();         // < Coins bonus for normal Coins
		FreeCoins = new List<GameObject>();
		ActiveBigCoins = new List<GameObject>();      // < Coins bonus for big Coins
		FreeBigCoins = new List<GameObject>();

		ActiveLaunchableDynamite = new List<GameObject>(); // < Bonus Item `LaunchableDynamite'
		FreeLaunchableDynamite = new List<GameObject>();   // < Bonus Item `LaunchableDynamite' Free

		ActiveDynamite = new List<GameObject>(); // < Bonus Item `Dynamite'
		FreeDynamite = new List<GameObject>();   // < Bonus Item `Dynamite' Free
		
		ActiveElements = new List<GameObject>();	    // < Elements list
		FreeElements = new List<GameObject>(); 			// < Free Elements list
		
		ActiveSmallElements = new List<GameObject>();	    // < overlay Small Elements list
		FreeSmallElements = new List<GameObject>(); 			// < Free Lying Elements list

		ActiveSmallGling = new List<GameObject>();	    // < Small Glings list
		FreeSmallGling = new List<GameObject>(); 			// < Free Small Glings list

		ActiveGling = new List<GameObject>();	    // < Glings list
		FreeGling = new List<GameObject>(); 			// < Free Glings list

		ActiveBigGling = new List<GameObject>();	    // < Big Glings list
		FreeBigGling = new List<GameObject>(); 			// < Free Big Glings list

		ActivePaf = new List<GameObject>();	    // < Pafs list
		FreePaf = new List<GameObject>(); 			// < Free Pafs list

		ActiveSmallPaf = new List<GameObject>();	    // < Small Pafs list
		FreeSmallPaf = new List<GameObject>(); 			// < Free Small Pafs list

		ActiveBigPaf = new List<GameObject>();	    // < Big Pafs list
		FreeBigPaf = new List<GameObject>(); 			// < Free Pafs list

		FreeBomb = new List<GameObject>();        // < Free Bomb's Bonus list
		ActiveBomb = new List<GameObject>();      // < Bombs Bonus list
		
		FreeMagnet = new List<GameObject>();      // < Magnet's Bonus list
		ActiveMagnet = new List<GameObject>();    // < Magnets Bonus list
		
		FreeSpeed = new List<GameObject>();      // < Speed's Bonus list
		ActiveSpeed = new List<GameObject>();    // < Speeds Bonus list
		
		FreeSwitch = new List<GameObject>();      // < Switch's Bonus list
		ActiveSwitch = new List<GameObject>();    // < Switches Bonus list
		
		FreeLife = new List<GameObject>();        // < Life's Bonus list
		ActiveLife = new List<GameObject>();      // < Lifes Bonus list
		
		ActiveExplosions = new List< GameObject >();                              // < List of Active Explosions
		FreeExplosions = new List< GameObject >();								   // < List of Free Explosions
	
		FreeCoinsGO = new GameObject("FreeCoins");                                // < Linking a Game Object for free Coins
		FreeMalusGO = new GameObject("FreeMalus");                                // < Linking a Game Object for free Malus
		FreeDynamiteGO = new GameObject("FreeDynamite");                           // < Linking a Game Object for free Dynamites
		FreeLaunchableDynamiteGO = new GameObject("FreeLaunchableDynamite");       // < Linking a Game Object for free LaunchableDynamites
		FreeElementsGO = new GameObject("FreeElements");                          // < Linking a Game Object for free Elements
		FreeSmallElementsGO = new GameObject("FreeSmallElements");  				// < Linking a Game Object for free Small Elements
		FreeGlingGO = new GameObject("FreeGlings");  				// < Linking a Game Object for free Glings
		FreePafGO = new GameObject("FreePafs");  				// < Linking a Game Object for free Pafs
		FreeExplosionsGO = new GameObject("FreeExplosions");  				// < Linking a Game Object for free Explosions
		FreeBombGO = new GameObject("FreeBomb");    					// < Linking a Game Object for free Bombs
		FreeMagnetGO = new GameObject("FreeMagnet");					// < Linking a Game Object for free Magnets
		FreeSpeedGO = new GameObject("FreeSpeed");        // < Linking a Game Object for free Speeds
		FreeSwitchGO = new GameObject("FreeSwitch");      // < Linking a Game Object for free Switchs
		FreeLifeGO = new GameObject("FreeLife");          // < Linking a Game Object for free Lifes
		
		// Must stay after the two lookups above, since InitMalus reads LevelManager and writes
		// Player.MalusPafSound. It also has to come before the malus clone loops below, because
		// the meshes and frame counts it puts on the prefabs are copied into every clone.
		InitMalus();
		
		// Loading BigMaterialItems from Resource DIR
		BigMaterialItems = Resources.Load("Materials/BigTextureMaterial", typeof(Material)) as Material;
		
		// Assigning Big material for Bonus items
		SmallCoinsPrefab.transform.GetChild(0).renderer.sharedMaterial = BigMaterialItems;
		// Materials are set on the prefabs before any cloning, so every pooled clone and every
		// later fallback clone starts with BigMaterialItems. If the Resources load fails, the "as"
		// cast gives null and the null is assigned.
		CoinsPrefab.transform.GetChild(0).renderer.sharedMaterial = BigMaterialItems;
		BigCoinsPrefab.transform.GetChild(0).renderer.sharedMaterial = BigMaterialItems;
		
		SmallGlingPrefab.transform.GetChild(0).renderer.sharedMaterial = BigMaterialItems;
		GlingPrefab.transform.GetChild(0).renderer.sharedMaterial = BigMaterialItems;
		BigGlingPrefab.transform.GetChild(0).renderer.sharedMaterial = BigMaterialItems;
		
		SmallPafPrefab.transform.GetChild(0).renderer.sharedMaterial = BigMaterialItems;
		PafPrefab.transform.GetChild(0).renderer.sharedMaterial = BigMaterialItems;
		BigPafPrefab.transform.GetChild(0).renderer.sharedMaterial = BigMaterialItems;
		PafPrefab.transform.GetChild(0).renderer.sharedMaterial = BigMaterialItems;
		
		DynamitePrefab.transform.GetChild(0).renderer.sharedMaterial = BigMaterialItems;
		LaunchableDynamitePrefab.transform.GetChild(0).renderer.sharedMaterial = BigMaterialItems;
		
		// Load MalusMaterial from Resource DIR 
		MalusMaterial = Resources.Load("Materials/Malus/Level" + (LevelManager.GetCurrentLevel() + 1), typeof(Material)) as Material;
		
		// The material path uses the level index plus one. For example, GetCurrentLevel()
		// returning 0 loads "Materials/Malus/Level1". A missing asset makes MalusMaterial null.
		SmallMalusPrefab.transform.GetChild(0).renderer.sharedMaterial = MalusMaterial;
		MalusPrefab.transform.GetChild(0).renderer.sharedMaterial = MalusMaterial;
		BigMalusPrefab.transform.GetChild(0).renderer.sharedMaterial = MalusMaterial;
		
		// The returned array needs at least two entries: [0] is the tile count along X and [1]
		// along Y. Malus and element prefabs all take the same grid, because they share
		// MalusMaterial. ElementManagerScript must sit on this same GameObject.
		int[] NbFrames = GetComponent<ElementManagerScript>().GetNbFramesTexture();
		SmallMalusPrefab.GetComponent<AnimPlayerScript>().uvAnimationTileX = NbFrames[0];
		SmallMalusPrefab.GetComponent<AnimPlayerScript>().uvAnimationTileY = NbFrames[1];
		MalusPrefab.GetComponent<AnimPlayerScript>().uvAnimationTileX = NbFrames[0];
		MalusPrefab.GetComponent<AnimPlayerScript>().uvAnimationTileY = NbFrames[1];
		BigMalusPrefab.GetComponent<AnimPlayerScript>().uvAnimationTileX = NbFrames[0];
		BigMalusPrefab.GetComponent<AnimPlayerScript>().uvAnimationTileY = NbFrames[1];
		
		ElementPrefab.transform.GetChild(0).renderer.sharedMaterial = MalusMaterial;
		ElementPrefab.GetComponent<AnimPlayerScript>().uvAnimationTileX = NbFrames[0];
		ElementPrefab.GetComponent<AnimPlayerScript>().uvAnimationTileY = NbFrames[1];
		
		SmallElementPrefab.transform.GetChild(0).renderer.sharedMaterial = MalusMaterial;
		SmallElementPrefab.GetComponent<AnimPlayerScript>().uvAnimationTileX = NbFrames[0];
		SmallElementPrefab.GetComponent<AnimPlayerScript>().uvAnimationTileY = NbFrames[1];
		
		// Loaded once here and reused by every InstantiateElement call, not copied per element.
		BigMeshElement = Resources.Load("Meshs/Mesh25", typeof(Mesh)) as Mesh;
		
		// Instantiate Coins meshes and store them in Lists
		for(int i = 0; i < NbSmallCoinsInPool; i++) {
			GameObject TmpInitiatedSmallCoinsPrefab = Instantiate(SmallCoinsPrefab) as GameObject;
			// Clones are made inactive, root and first child both, then parented under the free
			// holder. They stay hidden until an Instantiate call turns them on.
			TmpInitiatedSmallCoinsPrefab.active = false;
			TmpInitiatedSmallCoinsPrefab.transform.GetChild(0).gameObject.active = false;
			TmpInitiatedSmallCoinsPrefab.GetComponent<ItemScript>().Player = Player;
			TmpInitiatedSmallCoinsPrefab.transform.parent = FreeCoinsGO.transform;
			TmpInitiatedSmallCoinsPrefab.GetComponent<ItemScript>().Factory = this;
			TmpInitiatedSmallCoinsPrefab.GetComponent<ItemScript>().Coin = true;   
			// RadiusCollider index and Size must agree. DestroyCoin picks the list from Size, and
			// DecreaseMagnetism restores the radius by list.
			TmpInitiatedSmallCoinsPrefab.GetComponent<ItemScript>().RadiusCollider = ColliderRadiusCoins[0];
			TmpInitiatedSmallCoinsPrefab.GetComponent<ItemScript>().Size = 0;
			FreeSmallCoins.Add(TmpInitiatedSmallCoinsPrefab);
		}
		
		for(int j = 0; j < NbCoinsInPool; j++) {
			GameObject TmpInitiatedCoinsPrefab = Instantiate(CoinsPrefab) as GameObject;
			TmpInitiatedCoinsPrefab.active = false;
			TmpInitiatedCoinsPrefab.transform.GetChild(0).gameObject.active = false;
			TmpInitiatedCoinsPrefab.GetComponent<ItemScript>().Player = Player;
			TmpInitiatedCoinsPrefab.transform.parent = FreeCoinsGO.transform;
			TmpInitiatedCoinsPrefab.GetComponent<ItemScript>().Factory = this;
			TmpInitiatedCoinsPrefab.GetComponent<ItemScript>().Coin = true;   
			TmpInitiatedCoinsPrefab.GetComponent<ItemScript>().RadiusCollider = ColliderRadiusCoins[1];
			TmpInitiatedCoinsPrefab.GetComponent<ItemScript>().Size = 1;
			FreeCoins.Add(TmpInitiatedCoinsPrefab);
		}
		
		for(int k = 0; k < NbBigCoinsInPool; k++) {
			GameObject TmpInitiatedBigCoinsPrefab = Instantiate(BigCoinsPrefab) as GameObject;
			TmpInitiatedBigCoinsPrefab.active = false;
			TmpInitiatedBigCoinsPrefab.transform.GetChild(0).gameObject.active = false;
			TmpInitiatedBigCoinsPrefab.GetComponent<ItemScript>().Player = Player;
			TmpInitiatedBigCoinsPrefab.transform.parent = FreeCoinsGO.transform;
			TmpInitiatedBigCoinsPrefab.GetComponent<ItemScript>().Factory = this;
			TmpInitiatedBigCoinsPrefab.GetComponent<ItemScript>().Coin = true;   
			TmpInitiatedBigCoinsPrefab.GetComponent<ItemScript>().RadiusCollider = ColliderRadiusCoins[2];
			TmpInitiatedBigCoinsPrefab.GetComponent<ItemScript>().Size = 2;
			FreeBigCoins.Add(TmpInitiatedBigCoinsPrefab);
		}
		
		// Instantiate Gling meshes and store them in Lists
		for(int l = 0; l < NbSmallCoinsInPool; l++) {
			// Built with the coin counts, so FreeSmallGling starts at 500, FreeGling at 30 and
			// FreeBigGling at 20. InstantiateGling has no cloning path, so these counts plus the
			// glings added by fallback coins are the whole supply.
			GameObject TmpInitiatedSmallGlingPrefab = Instantiate(SmallGlingPrefab) as GameObject;
			TmpInitiatedSmallGlingPrefab.active = false;
			TmpInitiatedSmallGlingPrefab.transform.GetChild(0).gameObject.active = false;
			TmpInitiatedSmallGlingPrefab.transform.parent = FreeGlingGO.transform;
			FreeSmallGling.Add(TmpInitiatedSmallGlingPrefab);
		}
		
		// Instantiate Gling meshes and store them in Lists
		for(int m = 0; m < NbCoinsInPool; m++) {
			GameObject TmpInitiatedGlingPrefab = Instantiate(GlingPrefab) as GameObject;
			TmpInitiatedGlingPrefab.active = false;
			TmpInitiatedGlingPrefab.transform.GetChild(0).gameObject.active = false;
			TmpInitiatedGlingPrefab.transform.parent = FreeGlingGO.transform;
			FreeGling.Add(TmpInitiatedGlingPrefab);
		}
		
		for(int n = 0; n < NbBigCoinsInPool; n++) {
			GameObject TmpInitiatedBigGlingPrefab = Instantiate(BigGlingPrefab) as GameObject;
			TmpInitiatedBigGlingPrefab.active = false;
			TmpInitiatedBigGlingPrefab.transform.GetChild(0).gameObject.active = false;
			TmpInitiatedBigGlingPrefab.transform.parent = FreeGlingGO.transform;
			FreeBigGling.Add(TmpInitiatedBigGlingPrefab);
		}
		
		// Instantiate Malus meshes and store them in Lists
		for(int o = 0; o < NbSmallMalusInPool; o++) {
			GameObject TmpInitiatedSmallMalusPrefab = Instantiate(SmallMalusPrefab) as GameObject;
			TmpInitiatedSmallMalusPrefab.active = false;
			TmpInitiatedSmallMalusPrefab.transform.GetChild(0).gameObject.active = false;
			TmpInitiatedSmallMalusPrefab.GetComponent<ItemScript>().Player = Player;
			TmpInitiatedSmallMalusPrefab.transform.parent = FreeMalusGO.transform;
			TmpInitiatedSmallMalusPrefab.GetComponent<ItemScript>().Factory = this;
			TmpInitiatedSmallMalusPrefab.GetComponent<ItemScript>().Malus = true;   
			TmpInitiatedSmallMalusPrefab.GetComponent<ItemScript>().RadiusCollider = ColliderRadiusMalus[0];
			// The malus Size picks both the radius and the collider center from the same index.
			TmpInitiatedSmallMalusPrefab.GetComponent<ItemScript>().CenterCollider = ColliderCenterMalus[0];
			TmpInitiatedSmallMalusPrefab.GetComponent<ItemScript>().Size = 0;
			FreeSmallMalus.Add(TmpInitiatedSmallMalusPrefab);
		}
		
		for(int p = 0; p < NbMalusInPool; p++) {
			GameObject TmpInitiatedMalusPrefab = Instantiate(MalusPrefab) as GameObject;
			TmpInitiatedMalusPrefab.active = false;
			TmpInitiatedMalusPrefab.transform.GetChild(0).gameObject.active = false;
			TmpInitiatedMalusPrefab.GetComponent<ItemScript>().Player = Player;
			TmpInitiatedMalusPrefab.transform.parent = FreeMalusGO.transform;
			TmpInitiatedMalusPrefab.GetComponent<ItemScript>().Factory = this;
			TmpInitiatedMalusPrefab.GetComponent<ItemScript>().Malus = true;   
			TmpInitiatedMalusPrefab.GetComponent<ItemScript>().RadiusCollider = ColliderRadiusMalus[1];
			TmpInitiatedMalusPrefab.GetComponent<ItemScript>().CenterCollider = ColliderCenterMalus[1];
			TmpInitiatedMalusPrefab.GetComponent<ItemScript>().Size = 1;
			FreeMalus.Add(TmpInitiatedMalusPrefab);
		}
		
		for(int q = 0; q < NbBigMalusInPool; q++) {
			GameObject TmpInitiatedBigMalusPrefab = Instantiate(BigMalusPrefab) as GameObject;
			TmpInitiatedBigMalusPrefab.active = false;
			TmpInitiatedBigMalusPrefab.transform.GetChild(0).gameObject.active = false;
			TmpInitiatedBigMalusPrefab.GetComponent<ItemScript>().Player = Player;
			TmpInitiatedBigMalusPrefab.transform.parent = FreeMalusGO.transform;
			TmpInitiatedBigMalusPrefab.GetComponent<ItemScript>().Factory = this;
			TmpInitiatedBigMalusPrefab.GetComponent<ItemScript>().Malus = true;   
			TmpInitiatedBigMalusPrefab.GetComponent<ItemScript>().RadiusCollider = ColliderRadiusMalus[2];
			TmpInitiatedBigMalusPrefab.GetComponent<ItemScript>().CenterCollider = ColliderCenterMalus[2];
			TmpInitiatedBigMalusPrefab.GetComponent<ItemScript>().Size = 2;
			FreeBigMalus.Add(TmpInitiatedBigMalusPrefab);
		}
		
		for(int r = 0; r < NbElementsInPool; r++) {
			GameObject TmpInitiatedElementPrefab = Instantiate(ElementPrefab) as GameObject;
			TmpInitiatedElementPrefab.active = false;
			TmpInitiatedElementPrefab.transform.GetChild(0).gameObject.active = false;
			TmpInitiatedElementPrefab.transform.parent = FreeElementsGO.transform;
			// Elements get no Player or Factory reference here. Only coins, malus, bonuses and
			// launchable dynamite get Player.
			FreeElements.Add(TmpInitiatedElementPrefab);
		}
		
		for(int rr = 0; rr < NbSmallElementsInPool; rr++) {
			GameObject TmpInitiatedSmallElementPrefab = Instantiate(SmallElementPrefab) as GameObject;
			TmpInitiatedSmallElementPrefab.active = false;
			TmpInitiatedSmallElementPrefab.transform.GetChild(0).gameObject.active = false;
			TmpInitiatedSmallElementPrefab.transform.parent = FreeSmallElementsGO.transform;
			FreeSmallElements.Add(TmpInitiatedSmallElementPrefab);
		}
		
		// Instantiate Paf meshes and store them in Lists
		for(int s = 0; s < NbSmallMalusInPool; s++) {
			// Built with the malus counts: 50 small, 30 normal and 20 big pafs. InstantiatePaf has
			// no cloning path.
			GameObject TmpInitiatedSmallPafPrefab = Instantiate(SmallPafPrefab) as GameObject;
			TmpInitiatedSmallPafPrefab.active = false;
			TmpInitiatedSmallPafPrefab.transform.GetChild(0).gameObject.active = false;
			TmpInitiatedSmallPafPrefab.transform.parent = FreePafGO.transform;
			FreeSmallPaf.Add(TmpInitiatedSmallPafPrefab);
		}
		
		for(int t = 0; t < NbMalusInPool; t++) {
			GameObject TmpInitiatedPafPrefab = Instantiate(PafPrefab) as GameObject;
			TmpInitiatedPafPrefab.active = false;
			TmpInitiatedPafPrefab.transform.GetChild(0).gameObject.active = false;
			TmpInitiatedPafPrefab.transform.parent = FreePafGO.transform;
			FreePaf.Add(TmpInitiatedPafPrefab);
		}
		
		for(int u = 0; u < NbBigMalusInPool; u++) {
			GameObject TmpInitiatedBigPafPrefab = Instantiate(BigPafPrefab) as GameObject;
			TmpInitiatedBigPafPrefab.active = false;
			TmpInitiatedBigPafPrefab.transform.GetChild(0).gameObject.active = false;
			TmpInitiatedBigPafPrefab.transform.parent = FreePafGO.transform;
			FreeBigPaf.Add(TmpInitiatedBigPafPrefab);
		}
		
		for(int v = 0; v < NbExplosionsInPool; v++) {
			GameObject TmpInitiatedExplosionPrefab = Instantiate(ExplosionPrefab) as GameObject;
			TmpInitiatedExplosionPrefab.active = false;
			TmpInitiatedExplosionPrefab.transform.GetChild(0).gameObject.active = false;
			TmpInitiatedExplosionPrefab.transform.parent = FreeExplosionsGO.transform;
			FreeExplosions.Add(TmpInitiatedExplosionPrefab);
		}
		
		// Each pass creates one of each of the six bonus kinds, so the loop count is the number of
		// objects per kind. These clones get Player but not Factory.
		for(int w = 0; w < NbOfEachBonusInPool; w++) {
			GameObject TmpInitiatedBombPrefab = Instantiate(BombPrefab) as GameObject;
			TmpInitiatedBombPrefab.active = false;
			TmpInitiatedBombPrefab.transform.GetChild(0).gameObject.active = false;
			TmpInitiatedBombPrefab.transform.parent = FreeBombGO.transform;
			TmpInitiatedBombPrefab.GetComponent<ItemScript>().Player = Player;
			FreeBomb.Add(TmpInitiatedBombPrefab);
			
			GameObject TmpInitiatedMagnetPrefab = Instantiate(MagnetPrefab) as GameObject;
			TmpInitiatedMagnetPrefab.active = false;
			TmpInitiatedMagnetPrefab.transform.GetChild(0).gameObject.active = false;
			TmpInitiatedMagnetPrefab.transform.parent = FreeMagnetGO.transform;
			TmpInitiatedMagnetPrefab.GetComponent<ItemScript>().Player = Player;
			FreeMagnet.Add(TmpInitiatedMagnetPrefab);
			
			GameObject TmpInitiatedSpeedPrefab = Instantiate(SpeedPrefab) as GameObject;
			TmpInitiatedSpeedPrefab.active = false;
			TmpInitiatedSpeedPrefab.transform.GetChild(0).gameObject.active = false;
			TmpInitiatedSpeedPrefab.transform.parent = FreeSpeedGO.transform;
			TmpInitiatedSpeedPrefab.GetComponent<ItemScript>().Player = Player;
			FreeSpeed.Add(TmpInitiatedSpeedPrefab);
			
			GameObject TmpInitiatedSwitchPrefab = Instantiate(SwitchPrefab) as GameObject;
			TmpInitiatedSwitchPrefab.active = false;
			TmpInitiatedSwitchPrefab.transform.GetChild(0).gameObject.active = false;
			TmpInitiatedSwitchPrefab.transform.parent = FreeSwitchGO.transform;
			TmpInitiatedSwitchPrefab.GetComponent<ItemScript>().Player = Player;
			FreeSwitch.Add(TmpInitiatedSwitchPrefab);
			
			GameObject TmpInitiatedDynamitePrefab = Instantiate(DynamitePrefab) as GameObject;
			TmpInitiatedDynamitePrefab.active = false;
			TmpInitiatedDynamitePrefab.transform.GetChild(0).gameObject.active = false;
			TmpInitiatedDynamitePrefab.transform.parent = FreeDynamiteGO.transform;
			TmpInitiatedDynamitePrefab.GetComponent<ItemScript>().Player = Player;
			FreeDynamite.Add(TmpInitiatedDynamitePrefab);
			
			GameObject TmpInitiatedLifePrefab = Instantiate(LifePrefab) as GameObject;
			TmpInitiatedLifePrefab.active = false;
			TmpInitiatedLifePrefab.transform.GetChild(0).gameObject.active = false;
			TmpInitiatedLifePrefab.transform.parent = FreeLifeGO.transform;
			TmpInitiatedLifePrefab.GetComponent<ItemScript>().Player = Player;
			FreeLife.Add(TmpInitiatedLifePrefab);
		}

		for(int x = 0; x < NbLaunchableDynamiteInPool; x++) {
			GameObject TmpInitiatedLaunchableDynamitePrefab = Instantiate(LaunchableDynamitePrefab) as GameObject;
			TmpInitiatedLaunchableDynamitePrefab.active = false;
			TmpInitiatedLaunchableDynamitePrefab.transform.GetChild(0).gameObject.active = false;
			TmpInitiatedLaunchableDynamitePrefab.GetComponent<ItemScript>().Player = Player;
			// Launchable dynamite uses its own collider center and radius, not the coin or malus
			// tables. The cloning path in InstantiateLaunchableDynamite repeats the same numbers,
			// so the two places must be changed together.
			TmpInitiatedLaunchableDynamitePrefab.GetComponent<ItemScript>().CenterCollider = new Vector3(-1.5f, -1, 0);
			TmpInitiatedLaunchableDynamitePrefab.GetComponent<ItemScript>().RadiusCollider = 5.0f;
			TmpInitiatedLaunchableDynamitePrefab.transform.parent = FreeLaunchableDynamiteGO.transform;
			FreeLaunchableDynamite.Add(TmpInitiatedLaunchableDynamitePrefab);
		}

	}
	
	/*!
		@brief Instantiate a new bonus 
		@param Position : The bonus position
		@param Rotation : The bonus rotation
		@param a_eBonusType : The type of bonus to instantiate
		
		@return A GameObject that simply can be manipulated
	*/
	public GameObject InstantiateBonus( Vector3 Position, Quaternion Rotation, BonusManagerScript.EBonusType a_eBonusType ) {
		// Only Bomb, Magnet, Speed, Switch and Dynamite have a case. Any other type, Life
		// included, falls to default and yields a bomb. Lives come only from InstantiateLife.
		switch(a_eBonusType) {
			case BonusManagerScript.EBonusType.Bomb :
				return InstantiateBomb( Position, Rotation );
			
			case BonusManagerScript.EBonusType.Magnet :
				return InstantiateMagnet( Position, Rotation );	
			
			case BonusManagerScript.EBonusType.Speed :
				return InstantiateSpeed( Position, Rotation );	
			
			case BonusManagerScript.EBonusType.Switch :
				return InstantiateSwitch( Position, Rotation );	
			
			case BonusManagerScript.EBonusType.Dynamite :
				return InstantiateDynamite( Position, Rotation );	
			
			default :
				return InstantiateBomb( Position, Rotation );
		}
	}
	
	/*!
		@brief Instantiate a new bomb 
		@param Position : The bomb position
		@param Rotation : The bomb rotation
		
		@return A GameObject that simply can be manipulated
	*/
	public GameObject InstantiateBomb( Vector3 Position, Quaternion Rotation ) {
		// Taking from the end of the list makes RemoveAt O(1), since no elements have to shift.
		if( FreeBomb.Count > 0 ) {
			GameObject BombToActivate = FreeBomb[ FreeBomb.Count - 1 ];
			
			BombToActivate.transform.position = Position;
			BombToActivate.transform.rotation = Rotation;
			BombToActivate.GetComponent<ItemScript>().Init();
			BombToActivate.active = true;
			BombToActivate.transform.GetChild(0).gameObject.active = true;
			BombToActivate.transform.GetChild(0).renderer.enabled = true;
			// bonusType is written on every activation because DestroyBonus dispatches on it to
			// find the right list.
			BombToActivate.GetComponent<BonusItemScript>().bonusType = BonusManagerScript.EBonusType.Bomb;
			BombToActivate.GetComponent<BonusItemScript>().bonusManager = BonusManager;
			ActiveBomb.Add( BombToActivate );
			FreeBomb.RemoveAt( FreeBomb.Count - 1 );
			return BombToActivate;
		}

		// No object were availbale and Poooled, Let's create a new one and start it
		GameObject TmpBombGO = Instantiate( BombPrefab ) as GameObject;
		TmpBombGO.GetComponent<ItemScript>().Player = Player;
		ActiveBomb.Add( TmpBombGO );
		TmpBombGO.transform.position = Position;
		TmpBombGO.transform.rotation = Rotation;
		TmpBombGO.GetComponent<ItemScript>().Init();
		TmpBombGO.GetComponent<BonusItemScript>().bonusType = BonusManagerScript.EBonusType.Bomb;
		TmpBombGO.GetComponent<BonusItemScript>().bonusManager = BonusManager;
		return TmpBombGO;
	}
	
	/*!
		@brief Instantiate a new Magnet 
		@param Position : The Magnet position
		@param Rotation : The Magnet rotation
		
		@return A GameObject that simply can be manipulated
	*/
	public GameObject InstantiateMagnet( Vector3 Position, Quaternion Rotation ) {
		if( FreeMagnet.Count > 0 ) {
			GameObject MagnetToActivate = FreeMagnet[ FreeMagnet.Count - 1 ];
			
			MagnetToActivate.transform.position = Position;
			MagnetToActivate.transform.rotation = Rotation;
			MagnetToActivate.GetComponent<ItemScript>().Init();
			MagnetToActivate.active = true;
			MagnetToActivate.transform.GetChild(0).gameObject.active = true;
			MagnetToActivate.transform.GetChild(0).renderer.enabled = true;
			MagnetToActivate.GetComponent<BonusItemScript>().bonusType = BonusManagerScript.EBonusType.Magnet;
			MagnetToActivate.GetComponent<BonusItemScript>().bonusManager = BonusManager;
			ActiveMagnet.Add( MagnetToActivate );
			FreeMagnet.RemoveAt( FreeMagnet.Count - 1 );
			return MagnetToActivate;
		}

		// No object were availbale and Poooled, Let's create a new one and start it
		GameObject TmpMagnetGO = Instantiate( MagnetPrefab ) as GameObject;
		TmpMagnetGO.GetComponent<ItemScript>().Player = Player;
		ActiveMagnet.Add( TmpMagnetGO );
		TmpMagnetGO.transform.position = Position;
		TmpMagnetGO.transform.rotation = Rotation;
		TmpMagnetGO.GetComponent<ItemScript>().Init();
		TmpMagnetGO.GetComponent<BonusItemScript>().bonusType = BonusManagerScript.EBonusType.Magnet;
		TmpMagnetGO.GetComponent<BonusItemScript>().bonusManager = BonusManager;
		return TmpMagnetGO;
	}
	
	/*!
		@brief Instantiate a new Speed 
		@param Position : The Speed position
		@param Rotation : The Speed rotation
		
		@return A GameObject that simply can be manipulated
	*/
	public GameObject InstantiateSpeed( Vector3 Position, Quaternion Rotation ) {
		if( FreeSpeed.Count > 0 ) {
			GameObject SpeedToActivate = FreeSpeed[ FreeSpeed.Count - 1 ];
			
			SpeedToActivate.transform.position = Position;
			SpeedToActivate.transform.rotation = Rotation;
			SpeedToActivate.GetComponent<ItemScript>().Init();
			SpeedToActivate.active = true;
			SpeedToActivate.transform.GetChild(0).gameObject.active = true;
			SpeedToActivate.transform.GetChild(0).renderer.enabled = true;
			SpeedToActivate.GetComponent<BonusItemScript>().bonusType = BonusManagerScript.EBonusType.Speed;
			SpeedToActivate.GetComponent<BonusItemScript>().bonusManager = BonusManager;
			ActiveSpeed.Add( SpeedToActivate );
			FreeSpeed.RemoveAt( FreeSpeed.Count - 1 );
			return SpeedToActivate;
		}

		// No object were availbale and Poooled, Let's create a new one and start it
		GameObject TmpSpeedGO = Instantiate( SpeedPrefab ) as GameObject;
		TmpSpeedGO.GetComponent<ItemScript>().Player = Player;
		ActiveSpeed.Add( TmpSpeedGO );
		TmpSpeedGO.transform.position = Position;
		TmpSpeedGO.transform.rotation = Rotation;
		TmpSpeedGO.GetComponent<ItemScript>().Init();
		TmpSpeedGO.GetComponent<BonusItemScript>().bonusType = BonusManagerScript.EBonusType.Speed;
		TmpSpeedGO.GetComponent<BonusItemScript>().bonusManager = BonusManager;
		return TmpSpeedGO;
	}
	
	/*!
		@brief Instantiate a new Switch 
		@param Position : The Switch position
		@param Rotation : The Switch rotation
		
		@return A GameObject that simply can be manipulated
	*/
	public GameObject InstantiateSwitch( Vector3 Position, Quaternion Rotation ) {
		if( FreeSwitch.Count > 0 ) {
			GameObject SwitchToActivate = FreeSwitch[ FreeSwitch.Count - 1 ];
			
			SwitchToActivate.transform.position = Position;
			SwitchToActivate.transform.rotation = Rotation;
			SwitchToActivate.GetComponent<ItemScript>().Init();
			SwitchToActivate.active = true;
			SwitchToActivate.transform.GetChild(0).gameObject.active = true;
			SwitchToActivate.transform.GetChild(0).renderer.enabled = true;
			SwitchToActivate.GetComponent<BonusItemScript>().bonusType = BonusManagerScript.EBonusType.Switch;
			SwitchToActivate.GetComponent<BonusItemScript>().bonusManager = BonusManager;
			ActiveSwitch.Add( SwitchToActivate );
			FreeSwitch.RemoveAt( FreeSwitch.Count - 1 );
			return SwitchToActivate;
		}

		// No object were availbale and Poooled, Let's create a new one and start it
		GameObject TmpSwitchGO = Instantiate( SwitchPrefab ) as GameObject;
		TmpSwitchGO.GetComponent<ItemScript>().Player = Player;
		ActiveSwitch.Add( TmpSwitchGO );
		TmpSwitchGO.transform.position = Position;
		TmpSwitchGO.transform.rotation = Rotation;
		TmpSwitchGO.GetComponent<ItemScript>().Init();
		TmpSwitchGO.GetComponent<BonusItemScript>().bonusType = BonusManagerScript.EBonusType.Switch;
		TmpSwitchGO.GetComponent<BonusItemScript>().bonusManager = BonusManager;
		return TmpSwitchGO;
	}

	/*!
		@brief Instantiate a new LaunchableDynamite 
		@param Position : The LaunchableDynamite position
		@param Rotation : The LaunchableDynamite rotation
		
		@return A GameObject that simply can be manipulated
	*/
	public GameObject InstantiateLaunchableDynamite( Vector3 Position, Quaternion Rotation ) {
		// This kind is started through TimeItemScript.Init, where the other bonuses use
		// ItemScript.Init.
		if( FreeLaunchableDynamite.Count > 0 ) {
			GameObject DynaToActivate = FreeLaunchableDynamite[ FreeLaunchableDynamite.Count - 1 ];
			
			DynaToActivate.transform.position = Position;
			DynaToActivate.transform.rotation = Rotation;
			// Runs while the object is still inactive, before the two active flags below are set.
			DynaToActivate.GetComponent<TimeItemScript>().Init();
			DynaToActivate.active = true;
			DynaToActivate.transform.GetChild(0).gameObject.active = true;
			DynaToActivate.transform.GetChild(0).renderer.enabled = true;
			ActiveLaunchableDynamite.Add( DynaToActivate );
			FreeLaunchableDynamite.RemoveAt( FreeLaunchableDynamite.Count - 1 );
			return DynaToActivate;
		}

		// No object were availbale and Poooled, Let's create a new one and start it
		GameObject TmpDynaGO = Instantiate( LaunchableDynamitePrefab ) as GameObject;
		TmpDynaGO.GetComponent<ItemScript>().Player = Player;
		TmpDynaGO.GetComponent<ItemScript>().CenterCollider = new Vector3(-1.5f, -1, 0);
		TmpDynaGO.GetComponent<ItemScript>().RadiusCollider = 5.0f;
		ActiveLaunchableDynamite.Add( TmpDynaGO );
		TmpDynaGO.transform.position = Position;
		TmpDynaGO.transform.rotation = Rotation;
		TmpDynaGO.GetComponent<TimeItemScript>().Init();
		return TmpDynaGO;
	}
	
	/*!
		@brief Destroy a LaunchableDynamite item and restore it into the Free Instance list
		@param LaunchableDynamite : The LaunchableDynamite to destroy
	*/
	public void DestroyLaunchableDynamite( GameObject LaunchableDynamite ) {
		// Precondition: the object must currently be in ActiveLaunchableDynamite. If it is not,
		// IndexOf returns -1 and the indexer throws ArgumentOutOfRangeException. The same holds
		// for every Destroy method below. Calling one twice on the same object throws the second
		// time. IndexOf is a linear search, and RemoveAt shifts the rest of the list.
		int Index = ActiveLaunchableDynamite.IndexOf( LaunchableDynamite );
		GameObject DestroyedLaunchableDynamite = ActiveLaunchableDynamite[ Index ];
		
		// Hide The item 
		DestroyedLaunchableDynamite.active = false;
		DestroyedLaunchableDynamite.transform.GetChild(0).gameObject.active = false;
		// Reparenting under the free holder moves the object back beside the other free objects in
		// the hierarchy.
		DestroyedLaunchableDynamite.transform.parent = FreeLaunchableDynamiteGO.transform;
		
		// Placing it to the free array
		FreeLaunchableDynamite.Add( DestroyedLaunchableDynamite );
		// Removing it from the BonusActive
		ActiveLaunchableDynamite.RemoveAt( Index );
	}
	
	
	/*!
		@brief Instantiate a new Dynamite 
		@param Position : The Dynamite position
		@param Rotation : The Dynamite rotation
		
		@return A GameObject that simply can be manipulated
	*/
	public GameObject InstantiateDynamite( Vector3 Position, Quaternion Rotation ) {
		if( FreeDynamite.Count > 0 ) {
			GameObject DynaToActivate = FreeDynamite[ FreeDynamite.Count - 1 ];	
			DynaToActivate.transform.position = Position;
			DynaToActivate.transform.rotation = Rotation;
			DynaToActivate.GetComponent<ItemScript>().Init();
			DynaToActivate.active = true;
			DynaToActivate.transform.GetChild(0).gameObject.active = true;
			DynaToActivate.transform.GetChild(0).renderer.enabled = true;
			// Dynamite is both a bonus and a pooled item with its own lists. DestroyBonus forwards
			// Dynamite to DestroyDynamite, so either path returns it to FreeDynamite.
			DynaToActivate.GetComponent<BonusItemScript>().bonusType = BonusManagerScript.EBonusType.Dynamite;
			DynaToActivate.GetComponent<BonusItemScript>().bonusManager = BonusManager;
			ActiveDynamite.Add( DynaToActivate );
			FreeDynamite.RemoveAt( FreeDynamite.Count - 1 );
			return DynaToActivate;
		}
// No object were availbale and Poooled, Let's create a new one and start it
		GameObject TmpDynaGO = Instantiate( DynamitePrefab ) as GameObject;
		TmpDynaGO.GetComponent<ItemScript>().Player = Player;
		ActiveDynamite.Add( TmpDynaGO );
		TmpDynaGO.transform.position = Position;
		TmpDynaGO.transform.rotation = Rotation;
		TmpDynaGO.GetComponent<ItemScript>().Init();
		TmpDynaGO.GetComponent<BonusItemScript>().bonusType = BonusManagerScript.EBonusType.Dynamite;
		TmpDynaGO.GetComponent<BonusItemScript>().bonusManager = BonusManager;
		return TmpDynaGO;
	}

	/*!
		@brief Instantiate a new Life 
		@param Position : The Life position
		@param Rotation : The Life rotation
		
		@return A GameObject that simply can be manipulated
	*/
	public GameObject InstantiateLife( Vector3 Position, Quaternion Rotation ) {
		// Lives get no BonusItemScript setup. DestroyBonus cannot return them, so DestroyLife has
		// to be used.
		if( FreeLife.Count > 0 ) {
			GameObject LifeToActivate = FreeLife[ FreeLife.Count - 1 ];
			
			LifeToActivate.transform.position = Position;
			LifeToActivate.transform.rotation = Rotation;
			LifeToActivate.GetComponent<ItemScript>().Init();
			LifeToActivate.active = true;
			LifeToActivate.transform.GetChild(0).gameObject.active = true;
			LifeToActivate.transform.GetChild(0).renderer.enabled = true;
			ActiveLife.Add( LifeToActivate );
			FreeLife.RemoveAt( FreeLife.Count - 1 );
			return LifeToActivate;
		}

		// No object were availbale and Poooled, Let's create a new one and start it
		GameObject TmpLifeGO = Instantiate( LifePrefab ) as GameObject;
		TmpLifeGO.GetComponent<ItemScript>().Player = Player;
		ActiveLife.Add( TmpLifeGO );
		TmpLifeGO.transform.position = Position;
		TmpLifeGO.transform.rotation = Rotation;
		TmpLifeGO.GetComponent<ItemScript>().Init();
		return TmpLifeGO;
	}
	
	/*!
		@brief Instantiate a new Coin 
		@param Position : The player position
		@param Rotation : The player rotation
		@param Size : The coin size
		
		@return A GameObject that simply can be manipulated
	*/
	public GameObject InstantiateCoin( Vector3 Position, Quaternion Rotation, int Size ) {
		// Size 0 is small and 1 is normal. Every other value, negative ones included, takes the
		// big coin path.
		switch(Size) {
			case 0 :
				if(FreeSmallCoins.Count > 0) {
					GameObject SmallCoinsToActivate = FreeSmallCoins[ FreeSmallCoins.Count - 1 ];	
					SmallCoinsToActivate.transform.position = Position;
					SmallCoinsToActivate.transform.rotation = Rotation;
					SmallCoinsToActivate.GetComponent<ItemScript>().Init();
					SmallCoinsToActivate.active = true;
					SmallCoinsToActivate.transform.GetChild(0).gameObject.active = true;
					SmallCoinsToActivate.transform.GetChild(0).renderer.enabled = true;
					ActiveSmallCoins.Add( SmallCoinsToActivate );
					FreeSmallCoins.RemoveAt( FreeSmallCoins.Count - 1 );
					return SmallCoinsToActivate;
				}
			
				// No object were availbale and Poooled, Let's create a new one and start it
				GameObject TmpSmallCoinsGO = Instantiate( SmallCoinsPrefab ) as GameObject;
				// The fallback clone gets the same Factory, Coin, radius and Size settings that
				// the pool loop gives its clones. Without them, DestroyCoin and the magnet methods
				// would treat it as a different size.
				TmpSmallCoinsGO.GetComponent<ItemScript>().Player = Player;
				TmpSmallCoinsGO.GetComponent<ItemScript>().Factory = this;
				TmpSmallCoinsGO.GetComponent<ItemScript>().Coin = true;   
				TmpSmallCoinsGO.GetComponent<ItemScript>().RadiusCollider = ColliderRadiusCoins[0];
				TmpSmallCoinsGO.GetComponent<ItemScript>().Size = 0;
			
				TmpSmallCoinsGO.transform.position = Position;
				TmpSmallCoinsGO.transform.rotation = Rotation;
				TmpSmallCoinsGO.GetComponent<ItemScript>().Init();
				ActiveSmallCoins.Add( TmpSmallCoinsGO );
				
				// Each coin created through the fallback also adds one free small gling. This
				// keeps the gling supply at least as large as the number of small coins ever made,
				// since InstantiateGling returns null when empty.
				GameObject TmpInitiatedSmallGlingPrefab = Instantiate(SmallGlingPrefab) as GameObject;	// < Create new Gling	
				TmpInitiatedSmallGlingPrefab.active = false;
				TmpInitiatedSmallGlingPrefab.transform.GetChild(0).gameObject.active = false;
				TmpInitiatedSmallGlingPrefab.transform.parent = FreeGlingGO.transform;			// < Gling is now stored into links Free Gling Game Object
				FreeSmallGling.Add(TmpInitiatedSmallGlingPrefab);
				
				return TmpSmallCoinsGO;
			
			case 1 :
				if(FreeCoins.Count > 0) {
					GameObject CoinsToActivate = FreeCoins[ FreeCoins.Count - 1 ];	
					CoinsToActivate.transform.position = Position;
					CoinsToActivate.transform.rotation = Rotation;
					CoinsToActivate.GetComponent<ItemScript>().Init();
					CoinsToActivate.active = true;
					CoinsToActivate.transform.GetChild(0).gameObject.active = true;
					CoinsToActivate.transform.GetChild(0).renderer.enabled = true;
					ActiveCoins.Add( CoinsToActivate );
					FreeCoins.RemoveAt( FreeCoins.Count - 1 );
					return CoinsToActivate;
				}
			
				// No object were availbale and Poooled, Let's create a new one and start it
				GameObject TmpCoinsGO = Instantiate( CoinsPrefab ) as GameObject;
				TmpCoinsGO.GetComponent<ItemScript>().Player = Player;
				TmpCoinsGO.GetComponent<ItemScript>().Factory = this;
				TmpCoinsGO.GetComponent<ItemScript>().Coin = true;   
				TmpCoinsGO.GetComponent<ItemScript>().RadiusCollider = ColliderRadiusCoins[1];
				TmpCoinsGO.GetComponent<ItemScript>().Size = 1;
			
				TmpCoinsGO.transform.position = Position;
				TmpCoinsGO.transform.rotation = Rotation;
				TmpCoinsGO.GetComponent<ItemScript>().Init();
				ActiveCoins.Add( TmpCoinsGO );
				
				// Same pairing for normal coins: one extra free gling per fallback coin.
				GameObject TmpInitiatedGlingPrefab = Instantiate(GlingPrefab) as GameObject;	// < Create new Gling	
				TmpInitiatedGlingPrefab.active = false;
				TmpInitiatedGlingPrefab.transform.GetChild(0).gameObject.active = false;
				TmpInitiatedGlingPrefab.transform.parent = FreeGlingGO.transform;			// < Gling is now stored into links Free Gling Game Object
				FreeGling.Add(TmpInitiatedGlingPrefab);
				
				return TmpCoinsGO;
			
			default :
				if(FreeBigCoins.Count > 0) {
					GameObject BigCoinsToActivate = FreeBigCoins[ FreeBigCoins.Count - 1 ];	
					BigCoinsToActivate.transform.position = Position;
					BigCoinsToActivate.transform.rotation = Rotation;
					BigCoinsToActivate.GetComponent<ItemScript>().Init();
					BigCoinsToActivate.active = true;
					BigCoinsToActivate.transform.GetChild(0).gameObject.active = true;
					BigCoinsToActivate.transform.GetChild(0).renderer.enabled = true;
					ActiveBigCoins.Add( BigCoinsToActivate );
					FreeBigCoins.RemoveAt( FreeBigCoins.Count - 1 );
					return BigCoinsToActivate;
				}
			
				// No object were availbale and Poooled, Let's create a new one and start it
				GameObject TmpBigCoinsGO = Instantiate( BigCoinsPrefab ) as GameObject;
				TmpBigCoinsGO.GetComponent<ItemScript>().Player = Player;
				TmpBigCoinsGO.GetComponent<ItemScript>().Factory = this;
				TmpBigCoinsGO.GetComponent<ItemScript>().Coin = true;   
				TmpBigCoinsGO.GetComponent<ItemScript>().RadiusCollider = ColliderRadiusCoins[2];
				TmpBigCoinsGO.GetComponent<ItemScript>().Size = 2;
			
				TmpBigCoinsGO.transform.position = Position;
				TmpBigCoinsGO.transform.rotation = Rotation;
				TmpBigCoinsGO.GetComponent<ItemScript>().Init();
				ActiveBigCoins.Add( TmpBigCoinsGO );
				
				// Same pairing for big coins: one extra free big gling per fallback coin.
				GameObject TmpInitiatedBigGlingPrefab = Instantiate(BigGlingPrefab) as GameObject;	// < Create new Big Gling	
				TmpInitiatedBigGlingPrefab.active = false;
				TmpInitiatedBigGlingPrefab.transform.GetChild(0).gameObject.active = false;
				TmpInitiatedBigGlingPrefab.transform.parent = FreeGlingGO.transform;			// < Big Gling is now stored into links Free Gling Game Object
				FreeBigGling.Add(TmpInitiatedBigGlingPrefab);
				
				return TmpBigCoinsGO;
		}
	}
	
	/*!
		@brief Instantiate a new Malus 
		@param Position : The player position
		@param Size : The malus size
		
		@return A GameObject that simply can be manipulated
	*/
	public GameObject InstantiateMalus( Vector3 Position, int Size ) {
		switch(Size) {
			case 0 :
				if(FreeSmallMalus.Count > 0) {
					GameObject SmallMalusToActivate = FreeSmallMalus[ FreeSmallMalus.Count - 1 ];	
					SmallMalusToActivate.transform.position = Position;
					// Malus always spawn with identity rotation. The method takes no rotation
					// parameter.
					SmallMalusToActivate.transform.rotation = Quaternion.identity;
					SmallMalusToActivate.GetComponent<ItemMalusScript>().Init();
					SmallMalusToActivate.active = true;
					SmallMalusToActivate.transform.GetChild(0).gameObject.active = true;
					SmallMalusToActivate.transform.GetChild(0).renderer.enabled = true;
					// If the first child's z scale is negative, it is negated back to positive and
					// the child's world rotation is set to 180 degrees about z. Afterwards the z
					// scale is never negative. This check runs after Init and after the object is
					// activated, so it sees the scale as Init leaves it.
					if(SmallMalusToActivate.transform.GetChild(0).localScale.z < 0) {
						Vector3 TempVector3 = SmallMalusToActivate.transform.GetChild(0).localScale; // temp storing scale vector
						SmallMalusToActivate.transform.GetChild(0).localScale = new Vector3(TempVector3.x, TempVector3.y, -TempVector3.z);
						SmallMalusToActivate.transform.GetChild(0).rotation = Quaternion.Euler(0, 0, 180);
					}
					ActiveSmallMalus.Add( SmallMalusToActivate );
					FreeSmallMalus.RemoveAt( FreeSmallMalus.Count - 1 );
					return SmallMalusToActivate;
				}
			
				// No object were availbale and Poooled, Let's create a new one and start it
				GameObject TmpSmallMalusGO = Instantiate( SmallMalusPrefab ) as GameObject;
				TmpSmallMalusGO.GetComponent<ItemScript>().Player = Player;
				TmpSmallMalusGO.GetComponent<ItemScript>().Factory = this;
				TmpSmallMalusGO.GetComponent<ItemScript>().Malus = true;   
				TmpSmallMalusGO.GetComponent<ItemScript>().RadiusCollider = ColliderRadiusMalus[0];
				TmpSmallMalusGO.GetComponent<ItemScript>().CenterCollider = ColliderCenterMalus[0];
				TmpSmallMalusGO.GetComponent<ItemScript>().Size = 0;
			
				// Here the object joins ActiveSmallMalus before its position and Init are set,
				// while pooled objects are set up first and added last. Both orders end with the
				// object in the Active list.
				ActiveSmallMalus.Add( TmpSmallMalusGO );
				TmpSmallMalusGO.transform.position = Position;
				TmpSmallMalusGO.transform.rotation = Quaternion.identity;
				TmpSmallMalusGO.GetComponent<ItemMalusScript>().Init();
				if(TmpSmallMalusGO.transform.GetChild(0).localScale.z < 0) {
					Vector3 TempVector32 = TmpSmallMalusGO.transform.GetChild(0).localScale; // temp storing scale vector
					TmpSmallMalusGO.transform.GetChild(0).localScale = new Vector3(TempVector32.x, TempVector32.y, -TempVector32.z);
					TmpSmallMalusGO.transform.GetChild(0).rotation = Quaternion.Euler(0, 0, 180);
				}
				
				// Each malus created through the fallback also adds one free small paf, so pafs
				// keep pace with malus.
				GameObject TmpInitiatedSmallPafPrefab = Instantiate(SmallPafPrefab) as GameObject;	// < Create new Paf	
				TmpInitiatedSmallPafPrefab.active = false;
				TmpInitiatedSmallPafPrefab.transform.GetChild(0).gameObject.active = false;
				TmpInitiatedSmallPafPrefab.transform.parent = FreePafGO.transform;			// < Paf is now stored into links Free Paf Game Object
				FreeSmallPaf.Add(TmpInitiatedSmallPafPrefab);
				
				return TmpSmallMalusGO;
			
			case 1 :
				if(FreeMalus.Count > 0) {
					GameObject MalusToActivate = FreeMalus[ FreeMalus.Count - 1 ];	
					MalusToActivate.transform.position = Position;
					MalusToActivate.transform.rotation = Quaternion.identity;
					MalusToActivate.GetComponent<ItemMalusScript>().Init();
					MalusToActivate.active = true;
					MalusToActivate.transform.GetChild(0).gameObject.active = true;
					MalusToActivate.transform.GetChild(0).renderer.enabled = true;
					if(MalusToActivate.transform.GetChild(0).localScale.z < 0) {
						Vector3 TempVector33 = MalusToActivate.transform.GetChild(0).localScale; // temp storing scale vector
						MalusToActivate.transform.GetChild(0).localScale = new Vector3(TempVector33.x, TempVector33.y, -TempVector33.z);
						MalusToActivate.transform.GetChild(0).rotation = Quaternion.Euler(0, 0, 180);
					}
					ActiveMalus.Add( MalusToActivate );
					FreeMalus.RemoveAt( FreeMalus.Count - 1 );
					return MalusToActivate;
				}
			
				// No object were availbale and Poooled, Let's create a new one and start it
				GameObject TmpMalusGO = Instantiate( MalusPrefab ) as GameObject;
				TmpMalusGO.GetComponent<ItemScript>().Player = Player;
				TmpMalusGO.GetComponent<ItemScript>().Factory = this;
				TmpMalusGO.GetComponent<ItemScript>().Malus = true;   
				TmpMalusGO.GetComponent<ItemScript>().RadiusCollider = ColliderRadiusMalus[1];
				TmpMalusGO.GetComponent<ItemScript>().CenterCollider = ColliderCenterMalus[1];
				TmpMalusGO.GetComponent<ItemScript>().Size = 1;
			
				ActiveMalus.Add( TmpMalusGO );
				TmpMalusGO.transform.position = Position;
				TmpMalusGO.transform.rotation = Quaternion.identity;
				TmpMalusGO.GetComponent<ItemMalusScript>().Init();
				if(TmpMalusGO.transform.GetChild(0).localScale.z < 0) {
					Vector3 TempVector34 = TmpMalusGO.transform.GetChild(0).localScale; // temp storing scale vector
					TmpMalusGO.transform.GetChild(0).localScale = new Vector3(TempVector34.x, TempVector34.y, -TempVector34.z);
					TmpMalusGO.transform.GetChild(0).rotation = Quaternion.Euler(0, 0, 180);
				}
				
				// Same pairing for normal malus: one extra free paf per fallback malus.
				GameObject TmpInitiatedPafPrefab = Instantiate(PafPrefab) as GameObject;	// < Create new Paf	
				TmpInitiatedPafPrefab.active = false;
				TmpInitiatedPafPrefab.transform.GetChild(0).gameObject.active = false;
				TmpInitiatedPafPrefab.transform.parent = FreePafGO.transform;			// < Paf is now stored into links Free Paf Game Object
				FreePaf.Add(TmpInitiatedPafPrefab);
				
				return TmpMalusGO;
			
			default :
				if(FreeBigMalus.Count > 0) {
					GameObject BigMalusToActivate = FreeBigMalus[ FreeBigMalus.Count - 1 ];	
					BigMalusToActivate.transform.position = Position;
					BigMalusToActivate.transform.rotation = Quaternion.identity;
					BigMalusToActivate.GetComponent<ItemMalusScript>().Init();
					BigMalusToActivate.active = true;
					BigMalusToActivate.transform.GetChild(0).gameObject.active = true;
					BigMalusToActivate.transform.GetChild(0).renderer.enabled = true;
					if(BigMalusToActivate.transform.GetChild(0).localScale.z < 0) {
						Vector3 TempVector35 = BigMalusToActivate.transform.GetChild(0).localScale; // temp storing scale vector
						BigMalusToActivate.transform.GetChild(0).localScale = new Vector3(TempVector35.x, TempVector35.y, -TempVector35.z);
						BigMalusToActivate.transform.GetChild(0).rotation = Quaternion.Euler(0, 0, 180);
					}
					ActiveBigMalus.Add( BigMalusToActivate );
					FreeBigMalus.RemoveAt( FreeBigMalus.Count - 1 );
					return BigMalusToActivate;
				}
			
				// No object were availbale and Poooled, Let's create a new one and start it
				GameObject TmpBigMalusGO = Instantiate( BigMalusPrefab ) as GameObject;
				TmpBigMalusGO.GetComponent<ItemScript>().Player = Player;
				TmpBigMalusGO.GetComponent<ItemScript>().Factory = this;
				TmpBigMalusGO.GetComponent<ItemScript>().Malus = true;   
				TmpBigMalusGO.GetComponent<ItemScript>().RadiusCollider = ColliderRadiusMalus[2];
				TmpBigMalusGO.GetComponent<ItemScript>().CenterCollider = ColliderCenterMalus[2];
				TmpBigMalusGO.GetComponent<ItemScript>().Size = 2;
			
				ActiveBigMalus.Add( TmpBigMalusGO );
				TmpBigMalusGO.transform.position = Position;
				TmpBigMalusGO.transform.rotation = Quaternion.identity;
				TmpBigMalusGO.GetComponent<ItemMalusScript>().Init();
				if(TmpBigMalusGO.transform.GetChild(0).localScale.z < 0) {
					Vector3 TempVector36 = TmpBigMalusGO.transform.GetChild(0).localScale; // temp storing scale vector
					TmpBigMalusGO.transform.GetChild(0).localScale = new Vector3(TempVector36.x, TempVector36.y, -TempVector36.z);
					TmpBigMalusGO.transform.GetChild(0).rotation = Quaternion.Euler(0, 0, 180);
				}
				// Same pairing for big malus: one extra free big paf per fallback malus.
				GameObject TmpInitiatedBigPafPrefab = Instantiate(BigPafPrefab) as GameObject;	// < Create new Paf	
				TmpInitiatedBigPafPrefab.active = false;
				TmpInitiatedBigPafPrefab.transform.GetChild(0).gameObject.active = false;
				TmpInitiatedBigPafPrefab.transform.parent = FreePafGO.transform;			// < Paf is now stored into links Free Paf Game Object
				FreeBigPaf.Add(TmpInitiatedBigPafPrefab);
				
				return TmpBigMalusGO;
		}
	}
	
	/*!
		@brief Instantiate a new Explosion 
		@param Position : The Explosion position
		
		@return A GameObject that simply can be manipulated
	*/
	public GameObject InstantiateExplosion( Vector3 Position ) {
		// Explosions get no Init call on either path. Only position is set and rotation keeps its
		// last value. The fallback clone is not parented under FreeExplosionsGO until
		// DestroyExplosion runs.
		if( FreeExplosions.Count > 0 ) {
			GameObject ExplosionToActivate = FreeExplosions[ FreeExplosions.Count - 1 ];	
			ExplosionToActivate.transform.position = Position;
			ExplosionToActivate.active = true;
			ExplosionToActivate.transform.GetChild(0).gameObject.active = true;
			ExplosionToActivate.transform.GetChild(0).renderer.enabled = true;
			ActiveExplosions.Add( ExplosionToActivate );
			FreeExplosions.RemoveAt( FreeExplosions.Count - 1 );
			return ExplosionToActivate;
		}

		// No object were available and Poooled, Let's create a new one and start it
		GameObject TmpExplosionGO = Instantiate( ExplosionPrefab ) as GameObject;				
		ActiveExplosions.Add( TmpExplosionGO );
		TmpExplosionGO.transform.position = Position;
		return TmpExplosionGO;
	}
	
	/*!
		@brief Instantiate a new Big Element 
		@param Position : The Element position
		@param Rotation : The Element Rotation
		
		@return A GameObject that simply can be manipulated
	*/
	public GameObject InstantiateElement( Vector3 Position, Quaternion Rotation ) {
		if( FreeElements.Count > 0 ) {
			GameObject ElementToActivate = FreeElements[ FreeElements.Count - 1 ];	
			ElementToActivate.transform.position = Position;
			ElementToActivate.transform.rotation = Rotation;
			ElementToActivate.GetComponent<ElementScript>().Init();
			ElementToActivate.active = true;
			ElementToActivate.transform.GetChild(0).gameObject.active = true;
			ElementToActivate.transform.GetChild(0).renderer.enabled = true;
			
			// UV coordinates of a quad
			Vector2[] uvs = new Vector2[4] {
			new Vector2 (0, 1),
			new Vector2 (1, 1),
			new Vector2 (0, 0),
			new Vector2 (1, 0)
			};
			
			// Assigning the big mesh
			BigMeshElement.uv = uvs;
			// BigMeshElement is one shared Mesh. Assigning it through .mesh puts that same object
			// on every element, and writing its uv here also rewrites the UVs of every element
			// already showing it.
			ElementToActivate.transform.GetChild(0).GetComponent<MeshFilter>().mesh = BigMeshElement;
			ActiveElements.Add( ElementToActivate );
			FreeElements.RemoveAt( FreeElements.Count - 1 );
			return ElementToActivate;
		}

		// No object were available and Poooled, Let's create a new one and start it
		GameObject TmpElementGO = Instantiate( ElementPrefab ) as GameObject;
		ActiveElements.Add( TmpElementGO );
		TmpElementGO.transform.position = Position;
		TmpElementGO.transform.rotation = Rotation;
		TmpElementGO.GetComponent<ElementScript>().Init();
			
		// UV coordinates of a quad
		Vector2[] uvs2 = new Vector2[4] {
		new Vector2 (0, 1),
		new Vector2 (1, 1),
		new Vector2 (0, 0),
		new Vector2 (1, 0)
		};
			
		// Assigning the big mesh
		BigMeshElement.uv = uvs2;
		// The fallback element gets the same shared mesh, so pooled and freshly cloned elements
		// look the same.
		TmpElementGO.transform.GetChild(0).GetComponent<MeshFilter>().mesh = BigMeshElement;
		
		return TmpElementGO;
	}
	
	/*!
		@brief Instantiate a new Small Element 
		@param Position : The Element position
		@param Rotation : The Element Rotation
		
		@return A GameObject that simply can be manipulated
	*/
	public GameObject InstantiateSmallElement( Vector3 Position, Quaternion Rotation ) {
		if( FreeSmallElements.Count > 0 ) {
			GameObject SmallElementToActivate = FreeSmallElements[ FreeSmallElements.Count - 1 ];	
			SmallElementToActivate.transform.position = Position;
			SmallElementToActivate.transform.rotation = Rotation;
			SmallElementToActivate.GetComponent<ElementScript>().Init();
			SmallElementToActivate.active = true;
			SmallElementToActivate.transform.GetChild(0).gameObject.active = true;
			SmallElementToActivate.transform.GetChild(0).renderer.enabled = true;
			// Reading .mesh gives this element a private mesh copy on first access. The quad UVs
			// are written again on every activation, so any UV change made while the element was
			// in use is undone.
			Mesh TmpMesh = SmallElementToActivate.transform.GetChild(0).GetComponent<MeshFilter>().mesh;
			// UV coordinates of a quad
			Vector2[] uvs = new Vector2[4] {
			new Vector2 (0, 1),
			new Vector2 (1, 1),
			new Vector2 (0, 0),
			new Vector2 (1, 0)
			};
			TmpMesh.uv = uvs;
			ActiveSmallElements.Add( SmallElementToActivate );
			FreeSmallElements.RemoveAt( FreeSmallElements.Count - 1 );
			return SmallElementToActivate;
		}

		// No object were available and Poooled, Let's create a new one and start it
		GameObject TmpSmallElementGO = Instantiate( SmallElementPrefab ) as GameObject;
		ActiveSmallElements.Add( TmpSmallElementGO );
		TmpSmallElementGO.transform.position = Position;
		TmpSmallElementGO.transform.rotation = Rotation;
		TmpSmallElementGO.GetComponent<ElementScript>().Init();
		// Same per-object mesh and UV reset for the fallback small element.
		Mesh TmpMesh2 = TmpSmallElementGO.transform.GetChild(0).GetComponent<MeshFilter>().mesh;
		// UV coordinates of a quad
		Vector2[] uvs2 = new Vector2[4] {
		new Vector2 (0, 1),
		new Vector2 (1, 1),
		new Vector2 (0, 0),
		new Vector2 (1, 0)
		};
		TmpMesh2.uv = uvs2;
		
		return TmpSmallElementGO;
	}
	
	/*!
		@brief Instantiate a new Gling
		@param Position : The Gling position
		@param Rotation : The Gling rotation
		@param Size : The Gling size
		
		@return A GameObject that simply can be manipulated, or null if the pool is empty
	*/
	public GameObject InstantiateGling( Vector3 Position, Quaternion Rotation, int Size ) {
		// Size 0 is small, 1 normal and any other value big. There is no cloning path: an empty
		// pool logs an error and returns null, so callers must handle a null result.
		switch(Size) {
			case 0 :
				if(FreeSmallGling.Count > 0) {
					GameObject SmallGlingToActivate = FreeSmallGling[ FreeSmallGling.Count - 1 ];	
					SmallGlingToActivate.transform.position = Position;
					SmallGlingToActivate.transform.rotation = Rotation;
					SmallGlingToActivate.active = true;
					SmallGlingToActivate.transform.GetChild(0).gameObject.active = true;
					SmallGlingToActivate.transform.GetChild(0).renderer.enabled = true;
					// The animation restarts only after the object and its child are active again,
					// so each reuse plays from the start.
					SmallGlingToActivate.GetComponent<AnimPlayerScript>().ReInitAnim();
					ActiveSmallGling.Add( SmallGlingToActivate );
					FreeSmallGling.RemoveAt( FreeSmallGling.Count - 1 );
					return SmallGlingToActivate;
				}
			
				// No Gling available in Pool
				Debug.LogError("Not Enough Small Gling in Pool");			
				return null;
			
			case 1 :
				if(FreeGling.Count > 0) {
					GameObject GlingToActivate = FreeGling[ FreeGling.Count - 1 ];	
					GlingToActivate.transform.position = Position;
					GlingToActivate.transform.rotation = Rotation;
					GlingToActivate.active = true;
					GlingToActivate.transform.GetChild(0).gameObject.active = true;
					GlingToActivate.transform.GetChild(0).renderer.enabled = true;
					GlingToActivate.GetComponent<AnimPlayerScript>().ReInitAnim();
					ActiveGling.Add( GlingToActivate );
					FreeGling.RemoveAt( FreeGling.Count - 1 );
					return GlingToActivate;
				}
			
				// No Gling available in Pool
				Debug.LogError("Not Enough Gling in Pool");			
				return null;
			
			default :
				if(FreeBigGling.Count > 0) {
					GameObject BigGlingToActivate = FreeBigGling[ FreeBigGling.Count - 1 ];	
					BigGlingToActivate.transform.position = Position;
					BigGlingToActivate.transform.rotation = Rotation;
					BigGlingToActivate.active = true;
					BigGlingToActivate.transform.GetChild(0).gameObject.active = true;
					BigGlingToActivate.transform.GetChild(0).renderer.enabled = true;
					BigGlingToActivate.GetComponent<AnimPlayerScript>().ReInitAnim();
					ActiveBigGling.Add( BigGlingToActivate );
					FreeBigGling.RemoveAt( FreeBigGling.Count - 1 );
					return BigGlingToActivate;
				}
			
				// No Gling available in Pool
				Debug.LogError("Not Enough Big Gling in Pool");			
				return null;
		}
	}
	
	/*!
		@brief Instantiate a new Paf
		@param Position : The Paf position
		@param Rotation : The Paf rotation
		@param Size : The Paf size
		
		@return A GameObject that simply can be manipulated, or null if the pool is empty
	*/
	public GameObject InstantiatePaf( Vector3 Position, Quaternion Rotation, int Size ) {
		// Same size mapping and null-on-empty rule as InstantiateGling.
		switch(Size) {
			case 0 :
				if(FreeSmallPaf.Count > 0) {
					GameObject SmallPafToActivate = FreeSmallPaf[ FreeSmallPaf.Count - 1 ];	
					SmallPafToActivate.transform.position = Position;
					SmallPafToActivate.transform.rotation = Rotation;
					SmallPafToActivate.active = true;
					SmallPafToActivate.transform.GetChild(0).gameObject.active = true;
					SmallPafToActivate.transform.GetChild(0).renderer.enabled = true;
					// The animation restarts after activation, so a reused paf does not resume
					// from its last frame.
					SmallPafToActivate.GetComponent<AnimPlayerScript>().ReInitAnim();
					ActiveSmallPaf.Add( SmallPafToActivate );
					FreeSmallPaf.RemoveAt( FreeSmallPaf.Count - 1 );
					return SmallPafToActivate;
				}
			
				// No Paf available in Pool
				Debug.LogError("Not Enough Small Paf in Pool");			
				return null;
			
			case 1 :
				if(FreePaf.Count > 0) {
					GameObject PafToActivate = FreePaf[ FreePaf.Count - 1 ];	
					PafToActivate.transform.position = Position;
					PafToActivate.transform.rotation = Rotation;
					PafToActivate.active = true;
					PafToActivate.transform.GetChild(0).gameObject.active = true;
					PafToActivate.transform.GetChild(0).renderer.enabled = true;
					PafToActivate.GetComponent<AnimPlayerScript>().ReInitAnim();
					ActivePaf.Add( PafToActivate );
					FreePaf.RemoveAt( FreePaf.Count - 1 );
					return PafToActivate;
				}
			
				// No Paf available in Pool
				Debug.LogError("Not Enough Paf in Pool");			
				return null;
			
			default :
				if(FreeBigPaf.Count > 0) {
					GameObject BigPafToActivate = FreeBigPaf[ FreeBigPaf.Count - 1 ];	
					BigPafToActivate.transform.position = Position;
					BigPafToActivate.transform.rotation = Rotation;
					BigPafToActivate.active = true;
					BigPafToActivate.transform.GetChild(0).gameObject.active = true;
					BigPafToActivate.transform.GetChild(0).renderer.enabled = true;
					BigPafToActivate.GetComponent<AnimPlayerScript>().ReInitAnim();
					ActiveBigPaf.Add( BigPafToActivate );
					FreeBigPaf.RemoveAt( FreeBigPaf.Count - 1 );
					return BigPafToActivate;
				}
			
				// No Paf available in Pool
				Debug.LogError("Not Enough Big Paf in Pool");			
				return null;
		}
	}
	



	/*!
		@brief Destroy a Coins item and restore it into the Free Instance list
		@param Coin : The Coin to destroy
	*/
	public void DestroyCoin( GameObject Coin ) {
		// The list is chosen from ItemScript.Size. It must match the list InstantiateCoin put the
		// object in. With a mismatch, IndexOf returns -1 and the indexer throws.
		switch(Coin.GetComponent<ItemScript>().Size) {
			case 0 :
			int SmallCoinsIndex = ActiveSmallCoins.IndexOf( Coin );
			GameObject DestroyedSmallCoins = ActiveSmallCoins[ SmallCoinsIndex ];
			
			// Hide The item 
			DestroyedSmallCoins.active = false;
			DestroyedSmallCoins.transform.GetChild(0).gameObject.active = false;
			DestroyedSmallCoins.transform.parent = FreeCoinsGO.transform;
			
			// Placing it to the free array
			FreeSmallCoins.Add( DestroyedSmallCoins );
			// Removing it from the BonusActive
			ActiveSmallCoins.RemoveAt( SmallCoinsIndex );
			break;
			
			case 1 :
			int CoinsIndex = ActiveCoins.IndexOf( Coin );
			GameObject DestroyedCoins = ActiveCoins[ CoinsIndex ];
			
			// Hide The item 
			DestroyedCoins.active = false;
			DestroyedCoins.transform.GetChild(0).gameObject.active = false;
			DestroyedCoins.transform.parent = FreeCoinsGO.transform;
			
			// Placing it to the free array
			FreeCoins.Add( DestroyedCoins );
			// Removing it from the BonusActive
			ActiveCoins.RemoveAt( CoinsIndex );
			break;
			
			default :
			int BigCoinsIndex = ActiveBigCoins.IndexOf( Coin );
			GameObject DestroyedBigCoins = ActiveBigCoins[ BigCoinsIndex ];
			
			// Hide The item 
			DestroyedBigCoins.active = false;
			DestroyedBigCoins.transform.GetChild(0).gameObject.active = false;
			DestroyedBigCoins.transform.parent = FreeCoinsGO.transform;
			
			// Placing it to the free array
			FreeBigCoins.Add( DestroyedBigCoins );
			// Removing it from the BonusActive
			ActiveBigCoins.RemoveAt( BigCoinsIndex );
			break;
		}
	}
	
	/*!
		@brief Destroy a Malus item and restore it into the Free Instance list
		@param Malus : The Malus to destroy
	*/
	public void DestroyMalus( GameObject Malus ) {
		// The list is chosen from ItemMalusScript.Size. It must name the list InstantiateMalus
		// added this object to.
		switch(Malus.GetComponent<ItemMalusScript>().Size) {
			case 0 :
				// Getting the malus
				int SmallMalusIndex = ActiveSmallMalus.IndexOf( Malus );
				GameObject DestroyedSmallMalus = ActiveSmallMalus[ SmallMalusIndex ];
				
				// Hide The item 
				DestroyedSmallMalus.active = false;
				DestroyedSmallMalus.transform.GetChild(0).gameObject.active = false;
				// Any ElementScript found on the malus is removed before it returns to the pool,
				// so a reused malus starts without one. Unity's Destroy on a component takes
				// effect at the end of the current frame, so GetComponent can still find it until
				// then.
				if(DestroyedSmallMalus.GetComponent<ElementScript>() != null) {
					Destroy(DestroyedSmallMalus.GetComponent<ElementScript>());
				}
				DestroyedSmallMalus.transform.parent = FreeMalusGO.transform;
				
				// Placing it to the free array
				FreeSmallMalus.Add( DestroyedSmallMalus );
				// Removing it from the BonusActive
				ActiveSmallMalus.RemoveAt( SmallMalusIndex );
				break;
				
			case 1 :
				// Getting the malus
				int MalusIndex = ActiveMalus.IndexOf( Malus );
				GameObject DestroyedMalus = ActiveMalus[ MalusIndex ];
				
				// Hide The item 
				DestroyedMalus.active = false;
				DestroyedMalus.transform.GetChild(0).gameObject.active = false;
				if(DestroyedMalus.GetComponent<ElementScript>() != null) {
					Destroy(DestroyedMalus.GetComponent<ElementScript>());
				}
				DestroyedMalus.transform.parent = FreeMalusGO.transform;
				
				// Placing it to the free array
				FreeMalus.Add( DestroyedMalus );
				// Removing it from the BonusActive
				ActiveMalus.RemoveAt( MalusIndex );
				break;
				
			default :
				// Getting the malus
				int BigMalusIndex = ActiveBigMalus.IndexOf( Malus );
				GameObject DestroyedBigMalus = ActiveBigMalus[ BigMalusIndex ];
				
				// Hide The item 
				DestroyedBigMalus.active = false;
				DestroyedBigMalus.transform.GetChild(0).gameObject.active = false;
				if(DestroyedBigMalus.GetComponent<ElementScript>() != null) {
					Destroy(DestroyedBigMalus.GetComponent<ElementScript>());
				}
				DestroyedBigMalus.transform.parent = FreeMalusGO.transform;
				
				// Placing it to the free array
				FreeBigMalus.Add( DestroyedBigMalus );
				// Removing it from the BonusActive
				ActiveBigMalus.RemoveAt( BigMalusIndex );
				break;
		}
	}
	
	/*!
		@brief Destroy a Dynamite item and restore it into the Free Instance list
		@param Dynamite : The Dynamite to destroy
	*/
	public void DestroyDynamite( GameObject Dynamite ) {
		int Index = ActiveDynamite.IndexOf( Dynamite );
		GameObject DestroyedDynamite = ActiveDynamite[ Index ];
		
		// Hide The item 
		DestroyedDynamite.active = false;
		DestroyedDynamite.transform.GetChild(0).gameObject.active = false;
		DestroyedDynamite.transform.parent = FreeDynamiteGO.transform;
		
		// Placing it to the free array
		FreeDynamite.Add( DestroyedDynamite );
		// Removing it from the BonusActive
		ActiveDynamite.RemoveAt( Index );
	}

	/*!
		@brief Destroy a Bonus item and restore it into the Free Instance list
		@param Bonus : The Bonus to destroy
	*/
	public void DestroyBonus( GameObject Bonus ) {
		// Only the five listed types are handled. Any other value, Life included, does nothing,
		// and the object stays active and in its Active list.
		switch(Bonus.GetComponent<BonusItemScript>().bonusType) {
			case BonusManagerScript.EBonusType.Bomb :
				DestroyBomb(Bonus);
			break;
			
			case BonusManagerScript.EBonusType.Magnet :
				DestroyMagnet(Bonus);
			break;
			
			case BonusManagerScript.EBonusType.Speed :
				DestroySpeed(Bonus);
			break;
			
			case BonusManagerScript.EBonusType.Switch :
				DestroySwitch(Bonus);
			break;

			case BonusManagerScript.EBonusType.Dynamite :
				DestroyDynamite(Bonus);
			break;
		}
	}
	
	/*!
		@brief Destroy a Bomb item and restore it into the Free Instance list
		@param Bomb : The Bomb to destroy
	*/
	public void DestroyBomb( GameObject Bomb ) {
		int Index = ActiveBomb.IndexOf( Bomb );
		GameObject DestroyedBomb = ActiveBomb[ Index ];
		
		// Hide The item 
		DestroyedBomb.active = false;
		DestroyedBomb.transform.GetChild(0).gameObject.active = false;
		DestroyedBomb.transform.parent = FreeBombGO.transform;
		
		// Placing it to the free array
		FreeBomb.Add( DestroyedBomb );
		// Removing it from the BonusActive
		ActiveBomb.RemoveAt( Index );
	}
	
	/*!
		@brief Destroy a Magnet item and restore it into the Free Instance list
		@param Magnet : The Magnet to destroy
	*/
	public void DestroyMagnet( GameObject Magnet ) {
		int Index = ActiveMagnet.IndexOf( Magnet );
		GameObject DestroyedMagnet = ActiveMagnet[ Index ];
		
		// Hide The item 
		DestroyedMagnet.active = false;
		DestroyedMagnet.transform.GetChild(0).gameObject.active = false;
		DestroyedMagnet.transform.parent = FreeMagnetGO.transform;
		
		// Placing it to the free array
		FreeMagnet.Add( DestroyedMagnet );
		// Removing it from the BonusActive
		ActiveMagnet.RemoveAt( Index );
	}
	
	/*!
		@brief Destroy a Speed item and restore it into the Free Instance list
		@param Speed : The Speed to destroy
	*/
	public void DestroySpeed( GameObject Speed ) {
		int Index = ActiveSpeed.IndexOf( Speed );
		GameObject DestroyedSpeed = ActiveSpeed[ Index ];
		
		// Hide The item 
		DestroyedSpeed.active = false;
		DestroyedSpeed.transform.GetChild(0).gameObject.active = false;
		DestroyedSpeed.transform.parent = FreeSpeedGO.transform;
		
		// Placing it to the free array
		FreeSpeed.Add( DestroyedSpeed );
		// Removing it from the BonusActive
		ActiveSpeed.RemoveAt( Index );
	}
	
	/*!
		@brief Destroy a Switch item and restore it into the Free Instance list
		@param Switch : The Switch to destroy
	*/
	public void DestroySwitch( GameObject Switch ) {
		int Index = ActiveSwitch.IndexOf( Switch );
		GameObject DestroyedSwitch = ActiveSwitch[ Index ];
		
		// Hide The item 
		DestroyedSwitch.active = false;
		DestroyedSwitch.transform.GetChild(0).gameObject.active = false;
		DestroyedSwitch.transform.parent = FreeSwitchGO.transform;
		
		// Placing it to the free array
		FreeSwitch.Add( DestroyedSwitch );
		// Removing it from the BonusActive
		ActiveSwitch.RemoveAt( Index );
	}
	
	/*!
		@brief Destroy a Life item and restore it into the Free Instance list
		@param Life : The Life to destroy
	*/
	public void DestroyLife( GameObject Life ) {
		int Index = ActiveLife.IndexOf( Life );
		GameObject DestroyedLife = ActiveLife[ Index ];
		
		// Hide The item 
		DestroyedLife.active = false;
		DestroyedLife.transform.GetChild(0).gameObject.active = false;
		DestroyedLife.transform.parent = FreeLifeGO.transform;
		
		// Placing it to the free array
		FreeLife.Add( DestroyedLife );
		// Removing it from the BonusActive
		ActiveLife.RemoveAt( Index );
	}
	
	/*!
		@brief Destroy an Explosion item and restore it into the Free Instance list
		@param Explosion : The Explosion to destroy
	*/
	public void DestroyExplosion( GameObject Explosion ) {
		int Index = ActiveExplosions.IndexOf( Explosion );
		GameObject DestroyedExplosion = ActiveExplosions[ Index ];
		
		// Hide The item 
		DestroyedExplosion.active = false;
		DestroyedExplosion.transform.GetChild(0).gameObject.active = false;
		DestroyedExplosion.transform.parent = FreeExplosionsGO.transform;
		
		// Placing it to the free array
		FreeExplosions.Add( DestroyedExplosion );
		// Removing it from the BonusActive
		ActiveExplosions.RemoveAt( Index );
	}
	
	/*!
		@brief Destroy a Big Element item and restore it into the Free Instance list
		@param Element : The Element to destroy
	*/
	public void DestroyElement( GameObject Element ) {
		int Index = ActiveElements.IndexOf( Element );
		GameObject DestroyedElement = ActiveElements[ Index ];
		
		// Hide The item 
		DestroyedElement.active = false;
		DestroyedElement.transform.GetChild(0).gameObject.active = false;
		DestroyedElement.transform.parent = FreeElementsGO.transform;
		
		// Placing it to the free array
		FreeElements.Add( DestroyedElement );
		// Removing it from the BonusActive
		ActiveElements.RemoveAt( Index );
	}
	
	/*!
		@brief Destroy a Small Element item and restore it into the Free Instance list
		@param SmallElement : The Element to destroy
	*/
	public void DestroySmallElement( GameObject SmallElement ) {
		int Index = ActiveSmallElements.IndexOf( SmallElement );
		GameObject DestroyedSmallElement = ActiveSmallElements[ Index ];
		
		// Hide The item 
		DestroyedSmallElement.active = false;
		DestroyedSmallElement.transform.GetChild(0).gameObject.active = false;
		DestroyedSmallElement.transform.parent = FreeSmallElementsGO.transform;
		
		// Placing it to the free array
		FreeSmallElements.Add( DestroyedSmallElement );
		// Removing it from the BonusActive
		ActiveSmallElements.RemoveAt( Index );
	}
	
	/*!
		@brief Destroy a Gling item and restore it into the Free Instance list
		@param Gling : The Gling to destroy
		@param Size : The Size of Gling to destroy
	*/
	public void DestroyGling( GameObject Gling, int Size ) {
		// The size comes from the caller, not from the object. It must be the size passed to
		// InstantiateGling, or the lookup misses and throws.
		switch(Size) {
			case 0 :
				int SmallGlingIndex = ActiveSmallGling.IndexOf( Gling );
				GameObject DestroyedSmallGling = ActiveSmallGling[ SmallGlingIndex ];
				
				// Hide The item 
				DestroyedSmallGling.active = false;
				DestroyedSmallGling.transform.GetChild(0).gameObject.active = false;
				DestroyedSmallGling.transform.parent = FreeGlingGO.transform;
				
				// Placing it to the free array
				FreeSmallGling.Add( DestroyedSmallGling );
				// Removing it from the BonusActive
				ActiveSmallGling.RemoveAt( SmallGlingIndex );
			break;
			
			case 1 :
				int GlingIndex = ActiveGling.IndexOf( Gling );
				GameObject DestroyedGling = ActiveGling[ GlingIndex ];
				
				// Hide The item 
				DestroyedGling.active = false;
				DestroyedGling.transform.GetChild(0).gameObject.active = false;
				DestroyedGling.transform.parent = FreeGlingGO.transform;
				
				// Placing it to the free array
				FreeGling.Add( DestroyedGling );
				// Removing it from the BonusActive
				ActiveGling.RemoveAt( GlingIndex );
			break;
			
			default :
				int BigGlingIndex = ActiveBigGling.IndexOf( Gling );
				GameObject DestroyedBigGling = ActiveBigGling[ BigGlingIndex ];
				
				// Hide The item 
				DestroyedBigGling.active = false;
				DestroyedBigGling.transform.GetChild(0).gameObject.active = false;
				DestroyedBigGling.transform.parent = FreeGlingGO.transform;
				
				// Placing it to the free array
				FreeBigGling.Add( DestroyedBigGling );
				// Removing it from the BonusActive
				ActiveBigGling.RemoveAt( BigGlingIndex );
			break;
		}
	}
	
	/*!
		@brief Destroy a Paf item and restore it into the Free Instance list
		@param Paf : The Paf to destroy
		@param Size : The Size of Paf to destroy
	*/
	public void DestroyPaf( GameObject Paf, int Size ) {
		// As with DestroyGling, the caller's Size must match the one used when the paf was taken
		// from the pool.
		switch(Size) {
			case 0 :
				int SmallPafIndex = ActiveSmallPaf.IndexOf( Paf );
				GameObject DestroyedSmallPaf = ActiveSmallPaf[ SmallPafIndex ];
				
				// Hide The item 
				DestroyedSmallPaf.active = false;
				DestroyedSmallPaf.transform.GetChild(0).gameObject.active = false;
				DestroyedSmallPaf.transform.parent = FreePafGO.transform;
				
				// Placing it to the free array
				FreeSmallPaf.Add( DestroyedSmallPaf );
				// Removing it from the BonusActive
				ActiveSmallPaf.RemoveAt( SmallPafIndex );
			break;
			
			case 1 :
				int PafIndex = ActivePaf.IndexOf( Paf );
				GameObject DestroyedPaf = ActivePaf[ PafIndex ];
				
				// Hide The item 
				DestroyedPaf.active = false;
				DestroyedPaf.transform.GetChild(0).gameObject.active = false;
				DestroyedPaf.transform.parent = FreePafGO.transform;
				
				// Placing it to the free array
				FreePaf.Add( DestroyedPaf );
				// Removing it from the BonusActive
				ActivePaf.RemoveAt( PafIndex );
			break;
			
			default :
				int BigPafIndex = ActiveBigPaf.IndexOf( Paf );
				GameObject DestroyedBigPaf = ActiveBigPaf[ BigPafIndex ];
				
				// Hide The item 
				DestroyedBigPaf.active = false;
				DestroyedBigPaf.transform.GetChild(0).gameObject.active = false;
				DestroyedBigPaf.transform.parent = FreePafGO.transform;
				
				// Placing it to the free array
				FreeBigPaf.Add( DestroyedBigPaf );
				// Removing it from the BonusActive
				ActiveBigPaf.RemoveAt( BigPafIndex );
			break;
		}
	}
	
	/*!
		@brief Called by BonusManagerScript and Specifically on the Event Magnetism of a bonus 
		Increase the magnetism Range
	*/
	public void IncreaseMagnetism() {
		// Free Small Coins
		for(int i = 0; i < FreeSmallCoins.Count; i++) {
			// Free coins are updated as well as active ones, so a coin taken from the pool while
			// the magnet lasts already has the magnet radius and Attract set.
			FreeSmallCoins[ i ].GetComponent<ItemScript>().RadiusCollider = RadiusMagnetism;
			FreeSmallCoins[ i ].GetComponent<ItemScript>().Attract = true;
		}
		
		// Free Coins
		for(int j = 0; j < FreeCoins.Count; j++) {
			FreeCoins[ j ].GetComponent<ItemScript>().RadiusCollider = RadiusMagnetism;
			FreeCoins[ j ].GetComponent<ItemScript>().Attract = true;
		}
		
		// Free Big Coins
		for(int k = 0; k < FreeBigCoins.Count; k++) {
			FreeBigCoins[ k ].GetComponent<ItemScript>().RadiusCollider = RadiusMagnetism;
			FreeBigCoins[ k ].GetComponent<ItemScript>().Attract = true;
		}
		
		// Active Small Coins
		for(int m = 0; m < ActiveSmallCoins.Count; m++) {
			ActiveSmallCoins[ m ].GetComponent<ItemScript>().RadiusCollider = RadiusMagnetism;
			ActiveSmallCoins[ m ].GetComponent<ItemScript>().Attract = true;
		}
		
		// Active Coins
		for(int n = 0; n < ActiveCoins.Count; n++) {
			ActiveCoins[ n ].GetComponent<ItemScript>().RadiusCollider = RadiusMagnetism;
			ActiveCoins[ n ].GetComponent<ItemScript>().Attract = true;
		}
		
		// Active Big Coins
		for(int o = 0; o < ActiveBigCoins.Count; o++) {
			ActiveBigCoins[ o ].GetComponent<ItemScript>().RadiusCollider = RadiusMagnetism;
			ActiveBigCoins[ o ].GetComponent<ItemScript>().Attract = true;
		}
		
		// The prefabs are changed too, so clones made later by Instantiate copy Attract = true.
		SmallCoinsPrefab.GetComponent<ItemScript>().RadiusCollider = RadiusMagnetism;
		CoinsPrefab.GetComponent<ItemScript>().RadiusCollider = RadiusMagnetism;
		BigCoinsPrefab.GetComponent<ItemScript>().RadiusCollider = RadiusMagnetism;
		SmallCoinsPrefab.GetComponent<ItemScript>().Attract = true;
		CoinsPrefab.GetComponent<ItemScript>().Attract = true;
		BigCoinsPrefab.GetComponent<ItemScript>().Attract = true;
	}
	
	/*!
		@brief Called by BonusManagerScript and Specifically on the Event Magnetism of a bonus 
		Restore the normal magnetism Range
	*/
	public void DecreaseMagnetism() {
		// Free Small Coins
		for(int i = 0; i < FreeSmallCoins.Count; i++) {
			// Each size gets its own base radius back: 3.0 small, 7.0 normal, 10.0 big. This
			// restores the values InitFactory set, unlike IncreaseMagnetism, which gives all sizes
			// the single RadiusMagnetism.
			FreeSmallCoins[ i ].GetComponent<ItemScript>().RadiusCollider = ColliderRadiusCoins[0];
			FreeSmallCoins[ i ].GetComponent<ItemScript>().Attract = false;
		}
		
		// Free Coins
		for(int j = 0; j < FreeCoins.Count; j++) {
			FreeCoins[ j ].GetComponent<ItemScript>().RadiusCollider = ColliderRadiusCoins[1];
			FreeCoins[ j ].GetComponent<ItemScript>().Attract = false;
		}
		
		// Free Big Coins
		for(int k = 0; k < FreeBigCoins.Count; k++) {
			FreeBigCoins[ k ].GetComponent<ItemScript>().RadiusCollider = ColliderRadiusCoins[2];
			FreeBigCoins[ k ].GetComponent<ItemScript>().Attract = false;
		}
		
		// Active Small Coins
		for(int m = 0; m < ActiveSmallCoins.Count; m++) {
			ActiveSmallCoins[ m ].GetComponent<ItemScript>().RadiusCollider = ColliderRadiusCoins[0];
			ActiveSmallCoins[ m ].GetComponent<ItemScript>().Attract = false;
		}
		
		// Active Coins
		for(int n = 0; n < ActiveCoins.Count; n++) {
			ActiveCoins[ n ].GetComponent<ItemScript>().RadiusCollider = ColliderRadiusCoins[1];
			ActiveCoins[ n ].GetComponent<ItemScript>().Attract = false;
		}
		
		// Active Big Coins
		for(int o = 0; o < ActiveBigCoins.Count; o++) {
			ActiveBigCoins[ o ].GetComponent<ItemScript>().RadiusCollider = ColliderRadiusCoins[2];
			ActiveBigCoins[ o ].GetComponent<ItemScript>().Attract = false;
		}
		
		// The prefabs go back to the base values, so later clones copy the normal radius and
		// Attract = false.
		SmallCoinsPrefab.GetComponent<ItemScript>().RadiusCollider = ColliderRadiusCoins[0];
		CoinsPrefab.GetComponent<ItemScript>().RadiusCollider = ColliderRadiusCoins[1];
		BigCoinsPrefab.GetComponent<ItemScript>().RadiusCollider = ColliderRadiusCoins[2];
		SmallCoinsPrefab.GetComponent<ItemScript>().Attract = false;
		CoinsPrefab.GetComponent<ItemScript>().Attract = false;
		BigCoinsPrefab.GetComponent<ItemScript>().Attract = false;
	}
	
	/// <summary>
	/// Sets the malus prefabs' mesh, frame counts and Player's paf sound for the current level.
	/// Levels 2 and 3 share one setup, level 4 has its own, and every other level takes the
	/// default. The changes are on the prefabs, so they only reach clones made afterwards, which is
	/// why InitFactory calls this before its malus loops. LevelManager and Player must already be
	/// set.
	/// </summary>
	public void InitMalus() {
		switch(LevelManager.GetCurrentLevel()) {
			case 2 :
			case 3 :
				// MalusAnimated is set to true in every branch.
				MalusAnimated = true;
				SmallMalusPrefab.transform.GetChild(0).GetComponent<MeshFilter>().sharedMesh = Resources.Load("Meshs/Mesh18", typeof(Mesh)) as Mesh;
				MalusPrefab.transform.GetChild(0).GetComponent<MeshFilter>().sharedMesh = Resources.Load("Meshs/Mesh24", typeof(Mesh)) as Mesh;
				BigMalusPrefab.transform.GetChild(0).GetComponent<MeshFilter>().sharedMesh = Resources.Load("Meshs/Mesh36", typeof(Mesh)) as Mesh;
				// Frame indices per branch: levels 2 and 3 and the default use 6 for standing and
				// 14 for the paf, level 4 uses 10 and 20. All three malus sizes get the same pair.
				SmallMalusPrefab.GetComponent<ItemScript>().LastFrameStanding = 6;
				SmallMalusPrefab.GetComponent<ItemScript>().LastFramePaf = 14;
				MalusPrefab.GetComponent<ItemScript>().LastFrameStanding = 6;
				MalusPrefab.GetComponent<ItemScript>().LastFramePaf = 14;
				BigMalusPrefab.GetComponent<ItemScript>().LastFrameStanding = 6;
				BigMalusPrefab.GetComponent<ItemScript>().LastFramePaf = 14;
				Player.MalusPafSound = Resources.Load("Sounds/Level1/Malus/Croa", typeof(AudioClip)) as AudioClip;
				break;
				
			case 4 :
				MalusAnimated = true;
				// Level 4 loads the same three meshes as the default branch. It differs only in
				// frame counts and sound.
				SmallMalusPrefab.transform.GetChild(0).GetComponent<MeshFilter>().sharedMesh = Resources.Load("Meshs/Mesh15", typeof(Mesh)) as Mesh;
				MalusPrefab.transform.GetChild(0).GetComponent<MeshFilter>().sharedMesh = Resources.Load("Meshs/Mesh20", typeof(Mesh)) as Mesh;
				BigMalusPrefab.transform.GetChild(0).GetComponent<MeshFilter>().sharedMesh = Resources.Load("Meshs/Mesh30", typeof(Mesh)) as Mesh;
				SmallMalusPrefab.GetComponent<ItemScript>().LastFrameStanding = 10;
				SmallMalusPrefab.GetComponent<ItemScript>().LastFramePaf = 20;
				MalusPrefab.GetComponent<ItemScript>().LastFrameStanding = 10;
				MalusPrefab.GetComponent<ItemScript>().LastFramePaf = 20;
				BigMalusPrefab.GetComponent<ItemScript>().LastFrameStanding = 10;
				BigMalusPrefab.GetComponent<ItemScript>().LastFramePaf = 20;
				Player.MalusPafSound = Resources.Load("Sounds/Level5/Malus/avion", typeof(AudioClip)) as AudioClip;
				break;
			
			default :
				MalusAnimated = true;
				SmallMalusPrefab.transform.GetChild(0).GetComponent<MeshFilter>().sharedMesh = Resources.Load("Meshs/Mesh15", typeof(Mesh)) as Mesh;
				MalusPrefab.transform.GetChild(0).GetComponent<MeshFilter>().sharedMesh = Resources.Load("Meshs/Mesh20", typeof(Mesh)) as Mesh;
				BigMalusPrefab.transform.GetChild(0).GetComponent<MeshFilter>().sharedMesh = Resources.Load("Meshs/Mesh30", typeof(Mesh)) as Mesh;
				SmallMalusPrefab.GetComponent<ItemScript>().LastFrameStanding = 6;
				SmallMalusPrefab.GetComponent<ItemScript>().LastFramePaf = 14;
				MalusPrefab.GetComponent<ItemScript>().LastFrameStanding = 6;
				MalusPrefab.GetComponent<ItemScript>().LastFramePaf = 14;
				BigMalusPrefab.GetComponent<ItemScript>().LastFrameStanding = 6;
				BigMalusPrefab.GetComponent<ItemScript>().LastFramePaf = 14;
				Player.MalusPafSound = Resources.Load("Sounds/Level1/Malus/Croa", typeof(AudioClip)) as AudioClip;
				break;
		}
		// Only the normal MalusPrefab's AnimPlayerScript is switched here. The small and big
		// prefabs keep whatever enabled state they already have.
		MalusPrefab.GetComponent<AnimPlayerScript>().enabled = MalusAnimated;
	}
	
	/// <summary>
	/// Size must be 0, 1 or 2. Other values throw IndexOutOfRangeException, whereas InstantiateCoin
	/// sends any other value to the big coin. For example, GetRadiusCoinsCollider(1) returns 7.0
	/// even while a magnet is active.
	/// </summary>
	public float GetRadiusCoinsCollider(int Size) {
		return ColliderRadiusCoins[ Size ];
	}
}
