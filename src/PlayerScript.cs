/*
 * Runs one player character in a Unity scene. InitPlayer looks up the UI text fields, audio
 * sources and skin/surf texture atlases, and builds three effect quads (shield, speed shield,
 * bubble); it must run before Update, which writes the score field every frame. Each call to
 * NewPlayerCoordinates moves the player vertically with a spring-damper toward a surface height,
 * of the kind GetYSurface returns, and makes visible effects follow. Hit, the Set*Texture methods
 * and SetGameOver change life, blinking and animation ranges, and settle the run. Afterwards
 * MoveGameOver, Continue, RestartOnWave, Restart and Reset move the player and reset state, while
 * GlobalScore mirrors VirtualStoreCurrency.
 */
using UnityEngine;

public class PlayerScript : MonoBehaviour {
	
	/// <summary>
	/// Start position: InitPlayer, Reset and Restart place the player here, and Continue and
	/// RestartOnWave reuse HorizontalPosition as their target x.
	/// </summary>
	public float HorizontalPosition = -20f;
	public float VerticalPosition = -19f;
	/// <summary>
	/// Spring constants for NewPlayerCoordinates. Stiffness scales the height gap each call;
	/// damping multiplies Velocity once per call and is not scaled by deltaTime.
	/// </summary>
	public float CoeffStiffness = 100f;
	public float CoeffDamping = 0.87f;
	public float GravityY = -100f;
	/// <summary>
	/// False while a one-shot animation plays. NewPlayerCoordinates switches back to the standing
	/// loop once AnimScript.Index passes NbFrames.
	/// </summary>
	bool Standing = true;
	/// <summary>
	/// MoveGameOver steps by these speeds once per call, without deltaTime: Falling for the first
	/// leg, Floating after arrival, Continue and Restart for the recovery moves.
	/// </summary>
	public float FallingSpeed = 5f;
	public float FloatingSpeed = 0.1f;
	public float ContinueSpeed = 1f;
	public float RestartSpeed = 6f;
	public float FastSpeed = 250f;
	/// <summary>
	/// Seconds the center-screen text stays before UpdateCenterScreenText clears it.
	/// </summary>
	public float TimeDisplayCenterScreenText = 2f;
	/// <summary>
	/// Distance threshold in metres that SetGameOver checks when a new high distance is set.
	/// </summary>
	const int mc_iGiftizMissionScore = 2000;
	
	public LevelManagerScript LevelManager;
	ItemManagerScript ItemManager;
	SkeletalImplementationScript SkeletalScript;
	public CameraScript MainCameraScript;
	ItemFactory Factory;
	
	bool KeyPressed;
	/// <summary>
	/// Mirrors VirtualStoreCurrency.currencyAmount. It is reloaded from the currency in InitPlayer,
	/// Reset and OnStoreClose, and replaced by CreditCurrency's return value.
	/// </summary>
	int GlobalScore;
	
	public float Velocity;
	
	public bool FreezedTime;
	/// <summary>
	/// First game-over target. After the player comes within 4 units of it, MoveGameOver switches
	/// the target to FloatingPosition.
	/// </summary>
	public Vector3 FallingPosition = new Vector3(30f, -80f, -4f);
	public Vector3 FloatingPosition = new Vector3(0f, 50f, -4f);
	
	Transform CenterScreen = null;
	Transform CenterScreenEffect = null;
	
	bool GameOver;
	public bool FastMotion;
	/// <summary>
	/// Seconds since the center text was last set. StartLevelCenterScreenText and SetGameOver reset
	/// it to zero.
	/// </summary>
	float DeltaTimeAccumulatedCenterScreenText;
	/// <summary>
	/// Animation index that ends the current one-shot animation. Each one-shot Set*Texture method
	/// sets it.
	/// </summary>
	int NbFrames;
	public Vector3 GameOverPosition;
	float GameOverSpeed;
	/// <summary>
	/// Set once the falling leg has arrived. While it is set, MoveGameOver keeps moving toward the
	/// target even within 4 units.
	/// </summary>
	bool Floating;
	
	GameObject Shield = null;
	GameObject SpeedShield = null;
	AnimPlayerScript AnimScript;
	AnimPlayerScript AnimSurfScript;
	AnimPlayerScript AnimShieldScript;
	AnimPlayerScript AnimSpeedShieldScript = null;
	
	GameObject BubbleBeaver = null;
	AnimPlayerScript AnimBubbleScript = null;
	public float TimeDisplayBubble = 3f;
	/// <summary>
	/// Id passed to the last accepted SetBubble call. DeactivateBubble(int) hides the bubble only
	/// when its argument matches this id.
	/// </summary>
	int ActiveBubble;
	/// <summary>
	/// Seconds the bubble has been shown. NewPlayerCoordinates hides the bubble once this exceeds
	/// TimeDisplayBubble.
	/// </summary>
	float DeltaTimeAccumulatedBubble;
	
	Transform FieldScore = null;
	Transform FieldDistance = null;
	Transform FieldCurrentScore = null;
	Transform FieldHighScore = null;
	Transform FieldBonusMeter = null;
	
	GameObject PanelScore = null;
	
	int CurrentDistance;
	int HighDistance;
	
	/// <summary>
	/// Radii around sphereColliderCenter. The avoid radius jumps from 3 to 20 while the speed state
	/// is on.
	/// </summary>
	public float RadiusPickCollider = 10f;
	public float RadiusAvoidColliderNormal = 3f;
	public float RadiusAvoidColliderInSpeed = 20f;
	
	public GameObject SurfPrefab;
	GameObject Surf;
	
	GameObject TapBar = null;
	
	public Vector3 sphereColliderOffset;
	/// <summary>
	/// Collision sphere center, which moves with the player plus a fixed offset.
	/// </summary>
	public Vector3 sphereColliderCenter {
		get
		{
			return transform.position + sphereColliderOffset;
		}
	}
	/// <summary>
	/// Chosen by m_bInSpeed, so the larger radius applies from SetSpeedState(true) until the speed
	/// state is cleared.
	/// </summary>
	public float RadiusAvoidCollider {
		get
		{
			if (m_bInSpeed)
			{
				return RadiusAvoidColliderInSpeed;
			}
			else
			{
				return (RadiusAvoidColliderNormal);
			}
		}
	}
	
	/// <summary>
	/// m_bWaitForFastMotion is set by SetSpeedState(true) and cleared by SetFastMotion. While it is
	/// set, SetSpeedState(false) is ignored.
	/// </summary>
	bool m_bInSpeed = false;
	bool m_bWaitForFastMotion = false;
	
	Texture m_rTextureAtlasSkin1 = null;
	Texture m_rTextureAtlasSkin2 = null;
	Texture m_rTextureAtlasSurf1 = null;
	Texture m_rTextureAtlasSurf2 = null;
	
	const int mc_iTextureAtlasSkinStand = 1;
	const int mc_iTextureAtlasSkinMagnet = 2;
	/// <summary>
	/// Records which atlas pair is on the materials. It stays -1 until SelectAtlasForAnimState
	/// first runs, so the LoadBeaverTextures call inside InitPlayer only loads textures without
	/// applying them.
	/// </summary>
	int m_iCurrentTextureIndex = -1;
	
	/// <summary>
	/// SelectAtlasForAnimState puts these states in two groups: the first four use atlas 1 (7x7
	/// tiles), the rest use atlas 2 (8x8 tiles).
	/// </summary>
	enum EPlayerAnimState
	{
		Stand,
		UseDynamite,
		Stunned,
		UseBomb,
		UseMagnet,
		UseSwitch,
		UseSpeed,
		Death,
	}
	
	/// <summary>
	/// Height kept above the surface point. It is added to the target y in the spring equation.
	/// </summary>
	public float BeaverOffsetFromWaterSurface = 10f;
	
	public float RotationSpeed = 0.5f;
	/// <summary>
	/// Multiplier on the game-over spin. It is an integer from Random.Range with int arguments:
	/// 2..9 after InitPlayer, 0..4 after Reset or Restart, so the spin can be zero.
	/// </summary>
	float RandomRotate;
	float CurrentRotationSpeed;
	
	public AudioClip PafSound;
	public AudioClip MalusPafSound;
	public AudioClip GlingSound;
	public AudioClip ExplosionSound;
	public AudioClip SwitchSound;
	
	/// <summary>
	/// InitPlayer fills these by component index 0..5, so the order of AudioSource components on
	/// the object decides each one's role.
	/// </summary>
	AudioSource BeaverSource;
	AudioSource CoinsSource;
	AudioSource MalusSource;
	AudioSource DynamiteSource;
	AudioSource InWaveSource;
	AudioSource SwitchSource;
	
	public SkeletalImplementationScript GetSkeletalScript()
	{
		return (SkeletalScript);
	}
	
	public bool OnKeyUpPressed {
		get
		{
			return (KeyPressed);
		}
		set
		{
			KeyPressed = value;
		}
	}
	
	public bool IsGameOver {
		get 
		{
			return (GameOver);
		}
		set
		{
			GameOver = value;
		}
	}
	
	private LifeManager m_rLifeManager = null;
	
	/// <summary>
	/// Editor view of both spheres: red, at quarter alpha, for the avoid radius and white for the
	/// pick radius.
	/// </summary>
	public void OnDrawGizmos()
	{
		Color col = Color.red;
		col.a = 0.25f;
		Gizmos.color = col;
		Gizmos.DrawSphere(sphereColliderCenter, RadiusAvoidCollider);
		col = Color.white;
		col.a = 0.25f;
		Gizmos.color = col;
		Gizmos.DrawSphere(sphereColliderCenter, RadiusPickCollider);
	}
	
	/// <summary>
	/// Blink settings: 14 hidden phases spread over the 3 seconds of invincibility after a hit.
	/// </summary>
	private int m_iNbBlink = 14;
	private float m_fInvincibilityTimeAfterHit = 3f;
	private float m_fInvincibilityTimeRemaining = 0;
	
	/// <summary>
	/// Subscribes to the static store-close event. OnDestroy removes the handler so the event does
	/// not keep calling a destroyed component.
	/// </summary>
	void Awake ()
	{
		VirtualStoreManager.onClose += OnStoreClose;
	}
	
	void OnDestroy ()
	{
		VirtualStoreManager.onClose -= OnStoreClose;
	}
	
	void Update()
	{
		FieldScore.GetComponent<TextMesh>().text = GlobalScore.ToString();
		// While paused, the invincibility timer does not count down, and the sprite is forced
		// visible so a blink phase does not leave it hidden.
		if (gkTime.paused)
		{
			RestoreTransparency();
			return;
		}
		if (m_fInvincibilityTimeRemaining > 0)
		{
			m_fInvincibilityTimeRemaining -= Time.deltaTime;
			if (m_fInvincibilityTimeRemaining <= 0)
			{
				SetTransparency(1);
			}
			else
			{
				// The fraction left times 28, floored, plus 1, mod 2 gives 1 (shown) or 0
				// (hidden). At 3.0 s left: floor(28)=28, 29%2=1, shown. At 2.95 s left:
				// floor(27.53)=27, 28%2=0, hidden. The state flips every 3/28 ≈ 0.107 s.
				SetTransparency((1 + Mathf.FloorToInt(2 * m_iNbBlink * (m_fInvincibilityTimeRemaining / m_fInvincibilityTimeAfterHit))) % 2);
			}
		}
		else
		{
			RestoreTransparency();
		}
	}
	/// <summary>
	/// Only re-enables the renderer; it does not touch material alpha.
	/// </summary>
	private void RestoreTransparency()
	{
		if (transform.GetChild(0).renderer.enabled == false)
		{
			transform.GetChild(0).renderer.enabled = true;
		}
	}
	/// <summary>
	/// Despite the name, this only toggles renderer visibility: 1 or more shows the sprite,
	/// anything below 1 hides it.
	/// </summary>
	private void SetTransparency(float a_fAlpha)
	{
		if (a_fAlpha >= 1)
		{
			transform.GetChild(0).renderer.enabled = true;
		}
		else
		{
			transform.GetChild(0).renderer.enabled = false;
		}
	}
	/// <summary>
	/// Sets the material's color alpha back to 1. Reset and SetDeathTexture call it.
	/// </summary>
	private void ResetAlpha()
	{
		Color c = transform.GetChild(0).renderer.material.color;
		c.a = 1f;
		transform.GetChild(0).renderer.material.color = c;
	}
	
	public void Heal()
	{
		m_rLifeManager.IncreaseLife();
	}
	
	/// <summary>
	/// During the speed state or invincibility, no life is lost and the stun animation is skipped,
	/// but the malus sound still plays. A true result from DecreaseLife starts game over through
	/// the skeletal script.
	/// </summary>
	public void Hit() {
		
		if (m_bInSpeed == false && m_fInvincibilityTimeRemaining <= 0)
		{
    		m_fInvincibilityTimeRemaining = m_fInvincibilityTimeAfterHit;
    		SetPafTexture();
    		if (m_rLifeManager.DecreaseLife() == true)
    		{
    			SkeletalScript.SetGameOver();
    		}
		}
		PlayMalusSound();
	}
	
	/// <summary>
	/// Order matters: Factory must be set before the bubble material is read, and Surf and both
	/// AnimPlayerScripts must exist before SetStandingTexture runs.
	/// </summary>
	public void InitPlayer() {
		
		m_rLifeManager = GetComponent<LifeManager>();
		Factory = GetComponent<ItemFactory>();
		
		GameObject MainCamera = Camera.main.gameObject;
		
		FieldScore = gkUtilityGameObject.TryGrabChild (GameObject.Find("Score"), "Field").transform;
		FieldDistance = gkUtilityGameObject.TryGrabChild (GameObject.Find("Distance"), "Field").transform;
		
		FieldCurrentScore = GameObject.Find("CurrentScore").transform.GetChild(0);
		FieldHighScore = GameObject.Find("HighScore").transform.GetChild(0);
		FieldBonusMeter = GameObject.Find("BonusMeter").transform.GetChild(0);
		
		CenterScreen = GameObject.Find("CenterScreen").transform.GetChild(0);
		CenterScreenEffect = GameObject.Find("CenterScreenEffect").transform.GetChild(0);
		
		PanelScore = GameObject.Find("GameOverPanel");
		
		// Needs at least six AudioSource components; with fewer, the index access throws.
		AudioSource[] Sources = GetComponents<AudioSource>();
		BeaverSource = Sources[0];
		CoinsSource = Sources[1];
		MalusSource = Sources[2];
		DynamiteSource = Sources[3];
		InWaveSource = Sources[4];
		SwitchSource = Sources[5];
		
		BeaverSource.clip = PafSound;
		CoinsSource.clip = GlingSound;
		MalusSource.clip = MalusPafSound;
		DynamiteSource.clip = ExplosionSound;
		SwitchSource.clip = SwitchSound;
		
		FieldHighScore.GetComponent<TextMesh>().text = HighDistance.ToString();
		GlobalScore = VirtualStoreCurrency.currencyAmount;
		
		MainCameraScript = MainCamera.GetComponent<CameraScript>();
		LevelManager = MainCamera.GetComponent<LevelManagerScript>();
		ItemManager = GetComponent<ItemManagerScript>();
		
		// The key is per start level; for start level 2 it is "HighScore_Level2".
		HighDistance = gkPlayerPrefs.GetInt("HighScore_Level" + LevelManagerScript.CurrentStartLevel);
		
		SkeletalScript = GetComponent<SkeletalImplementationScript>();
		
		transform.position = new Vector3(HorizontalPosition, VerticalPosition, 0f);
		
		// The surf instance is parented under the player's first child, so it moves with the
		// sprite.
		Surf = (GameObject)Object.Instantiate(SurfPrefab);
		Surf.transform.parent = gameObject.transform.GetChild(0);
		
		LoadBeaverTextures();
		
		AnimScript = gameObject.AddComponent<AnimPlayerScript>();
		AnimSurfScript = Surf.AddComponent<AnimPlayerScript>();
		SetStandingTexture();
		
		Mesh PlaneMesh = Resources.Load("Meshs/Plane") as Mesh;
		
		// Each effect is an empty parent with a child "Graphic" holding the renderer. Other
		// methods read that child renderer's enabled flag as the "effect is showing" state.
		Shield = new GameObject("Shield");
		GameObject ShieldGraphic = new GameObject("Graphic");
		MeshFilter ShieldMeshFilter = ShieldGraphic.AddComponent<MeshFilter>();
		ShieldMeshFilter.mesh = PlaneMesh;
		ShieldGraphic.AddComponent<MeshRenderer>();
		ShieldGraphic.transform.position = new Vector3(-0f, 0f, -50f);
		ShieldGraphic.transform.rotation = Quaternion.Euler(0f, 180f, 0f);
		ShieldGraphic.renderer.sharedMaterial = Resources.Load("Materials/Effect", typeof(Material)) as Material;
		ShieldGraphic.renderer.enabled = false;
		AnimShieldScript = Shield.AddComponent<AnimPlayerScript>();
		AnimShieldScript.enabled = false;
		ShieldGraphic.transform.parent = Shield.transform;
		
		SpeedShield = new GameObject("SpeedShield");
		GameObject SpeedShieldGraphic = new GameObject("Graphic");
		MeshFilter SpeedShieldMeshFilter = SpeedShieldGraphic.AddComponent<MeshFilter>();
		SpeedShieldMeshFilter.mesh = PlaneMesh;
		SpeedShieldGraphic.AddComponent<MeshRenderer>();
		SpeedShieldGraphic.transform.position = new Vector3(-8f, 1f, -50f);
		SpeedShieldGraphic.transform.rotation = Quaternion.Euler(0f, 180f, 0f);
		SpeedShieldGraphic.renderer.sharedMaterial = Resources.Load("Materials/EffectSpeedShield", typeof(Material)) as Material;
		SpeedShieldGraphic.renderer.enabled = false;
		AnimSpeedShieldScript = SpeedShield.AddComponent<AnimPlayerScript>();
		AnimSpeedShieldScript.enabled = false;
		SpeedShieldGraphic.transform.parent = SpeedShield.transform;
		
		// The first game-over leg targets the falling position.
		GameOverPosition = FallingPosition;
		GameOverSpeed = FallingSpeed;
		
		BubbleBeaver = new GameObject("BubbleBeaver");
		GameObject BubbleGraphic = new GameObject("Graphic");
		MeshFilter BubbleMeshFilter = BubbleGraphic.AddComponent<MeshFilter>();
		BubbleMeshFilter.mesh = PlaneMesh;
		BubbleGraphic.AddComponent<MeshRenderer>();
		BubbleGraphic.transform.rotation = Quaternion.Euler(0f, 180f, 0f);
		BubbleGraphic.renderer.sharedMaterial = Factory.BigMaterialItems;
		BubbleGraphic.renderer.enabled = false;
		AnimBubbleScript = BubbleBeaver.AddComponent<AnimPlayerScript>();
		AnimBubbleScript.enabled = false;
		BubbleGraphic.transform.parent = BubbleBeaver.transform;
		
		FieldScore.GetComponent<TextMesh>().text = GlobalScore.ToString();
		
		// Shows the distance right away; it comes from the camera's current Distance.
		CurrentDistance = ComputeDistanceScore();
		FieldDistance.GetComponent<TextMesh>().text = CurrentDistance.ToString() + " m";
		
		CenterScreen.GetComponent<TextMesh>().text = string.Empty;
		CenterScreenEffect.GetComponent<TextMesh>().text = string.Empty;
		
		RandomRotate = Random.Range(2, 10);
		CurrentRotationSpeed = RotationSpeed;
		
		StartLevelCenterScreenText();
	}
	
	/// <summary>
	/// While GameOver is set, any requested state is replaced by Death, so atlas 2 stays on. The
	/// player uses sharedMaterial, so every object sharing that material gets the new texture; the
	/// surf uses its own material instance.
	/// </summary>
	private void SelectAtlasForAnimState(PlayerScript.EPlayerAnimState a_ePlayerAnimState)
	{
		if (IsGameOver)
		{
			a_ePlayerAnimState = PlayerScript.EPlayerAnimState.Death;
		}
		AnimSurfScript.uvAnimationTileX = 7;
		AnimSurfScript.uvAnimationTileY = 7;
		switch (a_ePlayerAnimState)
		{
		case PlayerScript.EPlayerAnimState.Stand:
		case PlayerScript.EPlayerAnimState.UseDynamite:
		case PlayerScript.EPlayerAnimState.Stunned:
		case PlayerScript.EPlayerAnimState.UseBomb:
			AnimScript.uvAnimationTileX = 7;
			AnimScript.uvAnimationTileY = 7;
			transform.GetChild(0).renderer.sharedMaterial.mainTexture = m_rTextureAtlasSkin1;
			Surf.transform.GetChild(0).renderer.material.mainTexture = m_rTextureAtlasSurf1;
			m_iCurrentTextureIndex = mc_iTextureAtlasSkinStand;
			break;
		case PlayerScript.EPlayerAnimState.UseMagnet:
		case PlayerScript.EPlayerAnimState.UseSwitch:
		case PlayerScript.EPlayerAnimState.UseSpeed:
		case PlayerScript.EPlayerAnimState.Death:
			AnimScript.uvAnimationTileX = 8;
			AnimScript.uvAnimationTileY = 8;
			transform.GetChild(0).renderer.sharedMaterial.mainTexture = m_rTextureAtlasSkin2;
			Surf.transform.GetChild(0).renderer.material.mainTexture = m_rTextureAtlasSurf2;
			m_iCurrentTextureIndex = mc_iTextureAtlasSkinMagnet;
			break;
		}
	}
	
	/// <summary>
	/// Builds each resource path from the equipped item name plus "1" or "2". It re-applies the
	/// textures only if an atlas was already chosen, so closing the store swaps the skin without
	/// changing the animation.
	/// </summary>
	private void LoadBeaverTextures()
	{
		m_rTextureAtlasSkin1 = Resources.Load("Textures/Beavers/" + VirtualStore.GetEquippedItemName("BeaverSkin") + "1",
			typeof(Texture2D)) as Texture2D;
		m_rTextureAtlasSkin2 = Resources.Load("Textures/Beavers/" + VirtualStore.GetEquippedItemName("BeaverSkin") + "2",
			typeof(Texture2D)) as Texture2D;
		
		m_rTextureAtlasSurf1 = Resources.Load("Textures/Surfs/" + VirtualStore.GetEquippedItemName("BeaverSurf") + "1",
			typeof(Texture2D)) as Texture2D;
		m_rTextureAtlasSurf2 = Resources.Load("Textures/Surfs/" + VirtualStore.GetEquippedItemName("BeaverSurf") + "2",
			typeof(Texture2D)) as Texture2D;
		if (m_iCurrentTextureIndex == mc_iTextureAtlasSkinStand)
		{
			transform.GetChild(0).renderer.sharedMaterial.mainTexture = m_rTextureAtlasSkin1;
			Surf.transform.GetChild(0).renderer.material.mainTexture = m_rTextureAtlasSurf1;
		}
		else if (m_iCurrentTextureIndex == mc_iTextureAtlasSkinMagnet)
		{
			transform.GetChild(0).renderer.sharedMaterial.mainTexture = m_rTextureAtlasSkin2;
			Surf.transform.GetChild(0).renderer.material.mainTexture = m_rTextureAtlasSurf2;
		}
	}
	
	/// <summary>
	/// Looping frames 0-16 at 12 fps. It also re-shows the surf, which SetDeathTexture hides.
	/// </summary>
	public void SetStandingTexture() {
		SelectAtlasForAnimState(EPlayerAnimState.Stand);
		AnimScript.framesPerSecond = 12;
		AnimScript.FirstIndex = 0;
		AnimScript.FirstFrame = 0;
		AnimScript.LastFrame = 16;
		AnimSurfScript.framesPerSecond = 12;
		AnimSurfScript.FirstIndex = 0;
		AnimSurfScript.FirstFrame = 0;
		AnimSurfScript.LastFrame = 16;
		AnimScript.loop = true;
		AnimSurfScript.loop = true;
		Surf.transform.GetChild(0).renderer.enabled = true;
		Standing = true;
		AnimScript.ReInitAnim();
		AnimSurfScript.ReInitAnim();
	}
	
	/// <summary>
	/// One-shot frames 16-23. NewPlayerCoordinates returns to standing once the animation index
	/// exceeds 5.
	/// </summary>
	public void SetDynamiteTexture() {
		SelectAtlasForAnimState(EPlayerAnimState.UseDynamite);
		AnimScript.framesPerSecond = 24;
		AnimScript.FirstIndex = 0;
		AnimScript.FirstFrame = 16;
		AnimScript.LastFrame = 23;
		AnimSurfScript.framesPerSecond = 24;
		AnimSurfScript.FirstIndex = 0;
		AnimSurfScript.FirstFrame = 16;
		AnimSurfScript.LastFrame = 23;
		AnimScript.loop = false;
		AnimSurfScript.loop = false;
		Standing = false;
		NbFrames = 5;
		AnimScript.ReInitAnim();
		AnimSurfScript.ReInitAnim();
	}
	
	/// <summary>
	/// One-shot stun, frames 23-31, ending past index 6. PlayBeaverSound plays BeaverSource's
	/// assigned clip, which InitPlayer set to PafSound.
	/// </summary>
	public void SetPafTexture() {
		SelectAtlasForAnimState(EPlayerAnimState.Stunned);
		AnimScript.framesPerSecond = 24;
		AnimScript.FirstIndex = 0;
		AnimScript.FirstFrame = 23;
		AnimScript.LastFrame = 31;
		AnimSurfScript.framesPerSecond = 24;
		AnimSurfScript.FirstIndex = 0;
		AnimSurfScript.FirstFrame = 23;
		AnimSurfScript.LastFrame = 31;
		AnimScript.loop = false;
		AnimSurfScript.loop = false;
		Standing = false;
		NbFrames = 6;
		AnimScript.ReInitAnim();
		AnimSurfScript.ReInitAnim();
		PlayBeaverSound(PafSound);
	}
	
	/// <summary>
	/// One-shot frames 40-47 at 10 fps; it ends past index 4.
	/// </summary>
	public void SetBombTexture() {
		SelectAtlasForAnimState(EPlayerAnimState.UseBomb);
		AnimScript.framesPerSecond = 10;
		AnimScript.FirstIndex = 0;
		AnimScript.FirstFrame = 40;
		AnimScript.LastFrame = 47;
		AnimSurfScript.framesPerSecond = 10;
		AnimSurfScript.FirstIndex = 0;
		AnimSurfScript.FirstFrame = 40;
		AnimSurfScript.LastFrame = 47;
		AnimScript.loop = false;
		AnimSurfScript.loop = false;
		Standing = false;
		NbFrames = 4;
		AnimScript.ReInitAnim();
		AnimSurfScript.ReInitAnim();
	}
	
	/// <summary>
	/// Uses atlas 2. Frames 0-16 at 36 fps; it ends past index 14.
	/// </summary>
	public void SetMagnetTexture() {
		SelectAtlasForAnimState(EPlayerAnimState.UseMagnet);
		AnimScript.framesPerSecond = 36;
		AnimScript.FirstIndex = 0;
		AnimScript.FirstFrame = 0;
		AnimScript.LastFrame = 16;
		AnimSurfScript.framesPerSecond = 36;
		AnimSurfScript.FirstIndex = 0;
		AnimSurfScript.FirstFrame = 0;
		AnimSurfScript.LastFrame = 16;
		AnimScript.loop = false;
		AnimSurfScript.loop = false;
		Standing = false;
		NbFrames = 14;
		AnimScript.ReInitAnim();
		AnimSurfScript.ReInitAnim();
	}
	
	/// <summary>
	/// Uses atlas 2. Frames 16-32; it ends past index 14.
	/// </summary>
	public void SetSwitchTexture() {
		SelectAtlasForAnimState(EPlayerAnimState.UseSwitch);
		AnimScript.framesPerSecond = 24;
		AnimScript.FirstIndex = 0;
		AnimScript.FirstFrame = 16;
		AnimScript.LastFrame = 32;
		AnimSurfScript.framesPerSecond = 24;
		AnimSurfScript.FirstIndex = 0;
		AnimSurfScript.FirstFrame = 16;
		AnimSurfScript.LastFrame = 32;
		AnimScript.loop = false;
		AnimSurfScript.loop = false;
		Standing = false;
		NbFrames = 14;
		AnimScript.ReInitAnim();
		AnimSurfScript.ReInitAnim();
	}
	
	/// <summary>
	/// Uses atlas 2. Frames 32-48; it ends past index 14.
	/// </summary>
	public void SetSpeedTexture() {
		SelectAtlasForAnimState(EPlayerAnimState.UseSpeed);
		AnimScript.framesPerSecond = 24;
		AnimScript.FirstIndex = 0;
		AnimScript.FirstFrame = 32;
		AnimScript.LastFrame = 48;
		AnimSurfScript.framesPerSecond = 24;
		AnimSurfScript.FirstIndex = 0;
		AnimSurfScript.FirstFrame = 32;
		AnimSurfScript.LastFrame = 48;
		AnimScript.loop = false;
		AnimSurfScript.loop = false;
		Standing = false;
		NbFrames = 14;
		AnimScript.ReInitAnim();
		AnimSurfScript.ReInitAnim();
	}
	
	/// <summary>
	/// Sets only the player animation (frames 48-64 looping) and hides the surf. Clearing
	/// invincibility stops the blink so the body stays visible.
	/// </summary>
	public void SetDeathTexture() {
		SelectAtlasForAnimState(EPlayerAnimState.Death);
		AnimScript.framesPerSecond = 12;
		AnimScript.FirstIndex = 0;
		AnimScript.FirstFrame = 48;
		AnimScript.LastFrame = 64;
		AnimScript.loop = true;
		AnimSurfScript.loop = true;
		Surf.transform.GetChild(0).renderer.enabled = false;
		AnimScript.ReInitAnim();
		m_fInvincibilityTimeRemaining = 0;
		ResetAlpha();
	}
	
	/// <summary>
	/// Meant to be called each frame. Once the display time has passed, it clears both texts on
	/// every call.
	/// </summary>
	public void UpdateCenterScreenText(){
	
		if (DeltaTimeAccumulatedCenterScreenText < TimeDisplayCenterScreenText){
			DeltaTimeAccumulatedCenterScreenText += Time.deltaTime;
		}else{
			CenterScreen.GetComponent<TextMesh>().text = string.Empty;
			CenterScreenEffect.GetComponent<TextMesh>().text = string.Empty;
		}
	}
	
	/// <summary>
	/// The GravityY terms cancel: first -G*dt, then +G*dt. Example: surface 0, y -19, dt 0.02 gives
	/// gap 29, 29*100+100 = 3000, *0.02 = 60, minus 2 = 58, *0.87 = 50.46, so y rises by 1.009.
	/// </summary>
	public void NewPlayerCoordinates(float CoordYPoint){
		
		//Calcul simulation ressort-amortisseur
		Velocity += (((CoordYPoint - transform.position.y + BeaverOffsetFromWaterSurface) * CoeffStiffness) - GravityY) * Time.deltaTime;
		
		Velocity += GravityY * Time.deltaTime;
		
		Velocity *= CoeffDamping;
		
		transform.position += new Vector3(0f, Velocity * Time.deltaTime, 0f);
		
		if (!Standing) {
			// Ends a one-shot animation: once the frame index passes that animation's NbFrames,
			// the standing loop resumes.
			if (AnimScript.Index > NbFrames) {
				SetStandingTexture();
			}
		}
		
		// Effects follow the player only while their renderer is on.
		if (Shield.transform.GetChild(0).renderer.enabled) {
			Shield.transform.position = transform.position;
		}
		
		if (SpeedShield.transform.GetChild(0).renderer.enabled) {
			SpeedShield.transform.position = transform.position;
		}
		
		if (BubbleBeaver.transform.GetChild(0).renderer.enabled) {
			// The bubble times out after TimeDisplayBubble seconds, counted only while it is
			// visible.
			BubbleBeaver.transform.position = transform.position + new Vector3(-2.5f, 18.5f, 0f);
			if (DeltaTimeAccumulatedBubble > TimeDisplayBubble)
			{
				DeactivateBubble();
			}
			else
			{
				DeltaTimeAccumulatedBubble += Time.deltaTime;
			}
		}
		
		CurrentDistance = ComputeDistanceScore();
		
		FieldDistance.GetComponent<TextMesh>().text = CurrentDistance.ToString() + " m";
		
	}
	
	/// <summary>
	/// Truncates camera distance times 0.15; 1000 world units give 150 m.
	/// </summary>
	public int ComputeDistanceScore()
	{
		return (int)(MainCameraScript.Distance * m_fWorldDistanceToScoreDistance);
	}
	
	const float m_fWorldDistanceToScoreDistance = 0.15f;
	
	public float GetYSurface(Vector3 FirstPoint, Vector3 LastPoint){
		
		//Trouve l'intersection de la droite Beaver-Markup et de la droite Markup-Markup provenant du spline
		
		float t1 = LastPoint.x - FirstPoint.x;
		// Algebraically the constant 30 cancels, and the result is the segment line's y at the
		// player's x: First.y + (dy/dx)*(px - First.x). First (0,0), Last (10,5), player x 4 gives
		// 2. Equal x values make dx zero in the division.
		float t2 = transform.position.y - FirstPoint.y;
		float t3 = LastPoint.y - FirstPoint.y;
		float t4 = transform.position.x - FirstPoint.x;
		float t5 = 30f;
		
		float t = (t1 * t2 - t3 * t4) / (-t1 * t5);
		
		return (transform.position.y + t * t5);
		
	}
	
	/// <summary>
	/// Multiplies by 5, then by 2 if the certificate was bought: 3 becomes 15, then 30.
	/// CreditCurrency's return value becomes the shown total.
	/// </summary>
	public void IncrementScore(int Score)
	{
		Score *= 5;
		if (VirtualStore.HasItemBeenBought("Accounting Certificate"))
		{
			Score *= 2;
		}
		GlobalScore = VirtualStoreCurrency.CreditCurrency(Score);
		FieldScore.GetComponent<TextMesh>().text = GlobalScore.ToString();
	}
	
	/// <summary>
	/// Changes only the local total, not VirtualStoreCurrency. The next reload from the currency
	/// replaces it.
	/// </summary>
	public void DecrementScore(int MalusScore)
	{
		GlobalScore -= MalusScore;
		FieldScore.GetComponent<TextMesh>().text = GlobalScore.ToString();
	}
	
	/// <summary>
	/// Passes the level's item time value to the skeletal script's pop value.
	/// </summary>
	public void IncrementTimer() {
		SkeletalScript.SetPopValue(LevelManager.GetTimeValueItems());
	}
	
	public void IncrementTimerValue(int TimeValue) {
		SkeletalScript.SetPopValue(TimeValue);
	}
	
	
	
	/// <summary>
	/// Ends speed, fast motion and invincibility, and hides all three effects.
	/// </summary>
	void StopOnDeath() {
		m_fInvincibilityTimeRemaining = 0;
		m_bInSpeed = false;
		FastMotion = false;
		DeactivateShield();
		DeactivateBubble();
		DeactivateSpeedShield();
	}
	
	/// <summary>
	/// Full run reset: life, position, rotation, score, level, camera and animation. It also hides
	/// the game-over panel and score fields that SetGameOver showed.
	/// </summary>
	public void Reset() {
		GameOver = false;
		ResetAlpha();
		m_fInvincibilityTimeRemaining = 0;
		m_bInSpeed = false;
		m_rLifeManager.ResetComponent();
		FastMotion = false;
		transform.position = new Vector3(HorizontalPosition, VerticalPosition, 0f);
		transform.rotation = Quaternion.Euler(0f, 0f, 180f);
		GlobalScore = VirtualStoreCurrency.currencyAmount;
		FieldScore.GetComponent<TextMesh>().text = GlobalScore.ToString();
		OnKeyUpPressed = false;
		SkeletalScript.PopAllElements();
		LevelManager.Restart();
		StartLevelCenterScreenText();
		FreezedTime = false;
		SetStandingTexture();
		DeactivateShield();
		DeactivateBubble();
		DeactivateSpeedShield();
		MainCameraScript.Reset();
		
		AnimScript.enabled = true;
		
		GameOverPosition = FallingPosition;
		GameOverSpeed = FallingSpeed;
		
		CurrentRotationSpeed = RotationSpeed;
		RandomRotate = Random.Range(0, 5);
		Floating = false;
		
		SetRendererActive(FieldCurrentScore, false);
		SetRendererActive(FieldHighScore, false);
		SetRendererActive(FieldBonusMeter, false);
		PanelScore.renderer.enabled = false;
	}
	
	public void SetFreezedTime(bool Value){
		
		if (Value){
			FreezedTime = true;
		}else{
			FreezedTime = false;
		}
		
	}
	
	/// <summary>
	/// The level index is shown 1-based: level 0 displays "START LEVEL 1".
	/// </summary>
	public void StartLevelCenterScreenText(){
		
		int CurrentLevel = LevelManager.GetCurrentLevel();
		
		CenterScreen.GetComponent<TextMesh>().text = "START LEVEL " + (CurrentLevel + 1);
		CenterScreenEffect.GetComponent<TextMesh>().text = "START LEVEL " + (CurrentLevel + 1);
		DeltaTimeAccumulatedCenterScreenText = 0f;
	}
	
	/// <summary>
	/// Thresholds are strict: 1000 gives 0, 5000 gives 1000, 5001 gives 2000, above 15000 gives
	/// 4000.
	/// </summary>
	public int ComputeBonusMeter(int a_iDistance)
	{
		if (a_iDistance > 15000)
		{
			return (4000);
		}
		else if (a_iDistance > 10000)
		{
			return (3000);
		}
		else if (a_iDistance > 5000)
		{
			return (2000);
		}
		else if (a_iDistance > 2000)
		{
			return (1000);
		}
		else if (a_iDistance > 1000)
		{
			return (500);
		}
		else
		{
			return (0);
		}
	}
	
	/// <summary>
	/// Sets the transform and its direct children only, since enumerating a Transform yields direct
	/// children. Every one of them must have a renderer.
	/// </summary>
	public void SetRendererActive(Transform a_rTransform, bool a_bActive)
	{
		a_rTransform.renderer.enabled = a_bActive;
		foreach (Transform child in a_rTransform)
		{
			child.renderer.enabled = a_bActive;
		}
	}
	
	/// <summary>
	/// Settles the run in this order: show the distance, credit the bonus into currency, update and
	/// persist the high distance, report, show the panel, then stop the bonus, camera, effects and
	/// items.
	/// </summary>
	public void SetGameOver(){
		GameOver = true;
		CenterScreen.GetComponent<TextMesh>().text = "Game Over";
		CenterScreenEffect.GetComponent<TextMesh>().text = "Game Over";
		
		CurrentDistance = ComputeDistanceScore();
		FieldCurrentScore.GetComponent<TextMesh>().text = CurrentDistance.ToString() + " m";
		FieldDistance.GetComponent<TextMesh>().text = CurrentDistance.ToString() + " m";
		
		int BonusMeter = ComputeBonusMeter(CurrentDistance);
		GlobalScore = VirtualStoreCurrency.CreditCurrency(BonusMeter);
		FieldScore.GetComponent<TextMesh>().text = GlobalScore.ToString();
		FieldBonusMeter.GetComponent<TextMesh>().text = BonusMeter.ToString();
		
		if (CurrentDistance > HighDistance)
		{
			gkPlayerPrefs.SetInt("HighScore_Level" + LevelManagerScript.CurrentStartLevel, CurrentDistance);
			// Fires only on the run that first crosses 2000: an old best of 1800 and a new 2100
			// trigger it; an old best of 2100 does not.
			if (HighDistance < mc_iGiftizMissionScore && CurrentDistance >= mc_iGiftizMissionScore)
			{
				Debug.Log("Mission complete");
				GiftizBinding.missionComplete();
			}
			HighDistance = CurrentDistance;
			FieldHighScore.GetComponent<TextMesh>().text = CurrentDistance.ToString() + " m";
		}
		else
		{
			FieldHighScore.GetComponent<TextMesh>().text = HighDistance.ToString() + " m";
		}
		// Writes the saved high distance to storage before the reports run.
		gkPlayerPrefs.Flush();
		
		BeaverGameCenter.ReportDistance(CurrentDistance, LevelManagerScript.CurrentStartLevel);
		BeaverGameCenter.ReportBucks(VirtualStoreCurrency.currencyAmount);
		
		SetRendererActive(FieldCurrentScore, true);
		SetRendererActive(FieldHighScore, true);
		SetRendererActive(FieldBonusMeter, true);
		PanelScore.renderer.enabled = true;
		
		DeltaTimeAccumulatedCenterScreenText = 0f;
		DeactivateShield();
		GetComponent<BonusManagerScript>().SetGameOver();
		MainCameraScript.SetGameOver();
		StopOnDeath();
		ItemManager.SetGameOver();
	}
	
	/// <summary>
	/// Called repeatedly during game over. Each call moves GameOverSpeed units toward the target,
	/// not scaled by time. On reaching within 4 units of the falling target, it switches to the
	/// floating target, stops the spin and shows the death animation.
	/// </summary>
	public void MoveGameOver()
	{
		if ((GameOverPosition - transform.position).magnitude > 4f || Floating)
		{
			transform.position += GameOverSpeed * Vector3.Normalize(GameOverPosition - transform.position);
			// Multiplies by a quaternion with a z part proportional to
			// CurrentRotationSpeed*RandomRotate*deltaTime, spinning about z. A zero rotation speed
			// or a RandomRotate of 0 stops it.
			transform.rotation *= new Quaternion(0f, 0f, CurrentRotationSpeed * RandomRotate * Time.deltaTime, 1f);
		}
		else
		{
			GameOverPosition = FloatingPosition;
			GameOverSpeed = FloatingSpeed;
			CurrentRotationSpeed = 0f;
			Floating = true;
			SetDeathTexture();
		}
	}
	
	/// <summary>
	/// Restores life and points the game-over motion at x HorizontalPosition, y -100, at
	/// ContinueSpeed. It also clears the texts and hides the panel and score fields.
	/// </summary>
	public void Continue(){
		m_rLifeManager.ResetComponent();
		GameOverPosition = new Vector3(HorizontalPosition, -100f, 0f);
		GameOverSpeed = ContinueSpeed;
		CenterScreen.GetComponent<TextMesh>().text = string.Empty;
		CenterScreenEffect.GetComponent<TextMesh>().text = string.Empty;
		SetRendererActive(FieldCurrentScore, false);
		SetRendererActive(FieldHighScore, false);
		SetRendererActive(FieldBonusMeter, false);
		PanelScore.renderer.enabled = false;
	}
	
	/// <summary>
	/// Clears GameOver before SetStandingTexture, so SelectAtlasForAnimState does not force the
	/// death atlas.
	/// </summary>
	public void Restart(){
		transform.position = new Vector3(HorizontalPosition, VerticalPosition, 0f);
		AnimScript.enabled = true;
		SkeletalScript.Reset();
		GetComponent<BonusManagerScript>().ReActivateButtons();
		GameOver = false;
		
		SetStandingTexture();
		GameOverPosition = FallingPosition;
		GameOverSpeed = FallingSpeed;
		
		CurrentRotationSpeed = RotationSpeed;
		RandomRotate = Random.Range(0, 5);
		Floating = false;
	}
	
	/// <summary>
	/// Starts the player off-screen at x -120 and moves it at RestartSpeed, without spin, toward
	/// the start position. The camera is told to continue.
	/// </summary>
	public void RestartOnWave()
	{
	
		SetStandingTexture();
		
		transform.rotation = Quaternion.Euler(0f, 0f, 180f);
		transform.position = new Vector3(-120.0f, VerticalPosition, 0f);
		GameOverPosition = new Vector3(HorizontalPosition, VerticalPosition, 0f);
		GameOverSpeed = RestartSpeed;
		CurrentRotationSpeed = 0f;
		MainCameraScript.Continue();
	}
	
	/// <summary>
	/// Uses Radius directly as the quad scale, while SetSpeedShield uses twice its radius.
	/// </summary>
	public void SetMagneticShieldTexture(float Radius) {
		AnimShieldScript.uvAnimationTileX = 6;
		AnimShieldScript.uvAnimationTileY = 6;
		AnimShieldScript.framesPerSecond = 24;
		AnimShieldScript.FirstIndex = 0;
		AnimShieldScript.FirstFrame = 16;
		AnimShieldScript.LastFrame = 32;
		Shield.transform.position = transform.position;
		Shield.transform.GetChild(0).localScale = new Vector3(Radius, Radius, Radius);
		Shield.transform.GetChild(0).renderer.enabled = true;
		AnimShieldScript.enabled = true;
	}
	
	/// <summary>
	/// The null check covers calls made before InitPlayer has built the shield.
	/// </summary>
	public void DeactivateShield() {
		
		if (Shield != null) {
			Shield.transform.GetChild(0).renderer.enabled = false;
			AnimShieldScript.enabled = false;
		}
	}
	
	/// <summary>
	/// Clearing the wait flag lets the next SetSpeedState(false) take effect.
	/// </summary>
	public void SetFastMotion(bool Value){
		m_bWaitForFastMotion = false;
		FastMotion = Value;
		SetFreezedTime(Value);
	}
	
	/// <summary>
	/// Sequence: SetSpeedState(true), then SetSpeedState(false) is ignored and speed stays on;
	/// after SetFastMotion(x), SetSpeedState(false) hides the speed shield and clears m_bInSpeed.
	/// </summary>
	public void SetSpeedState(bool Value){
		if (Value == false && m_bWaitForFastMotion)
		{
			return ;
		}
		if (Value){
			m_bWaitForFastMotion = true;
			// The shield size comes from the factory's magnetism radius, scaled by 2 in
			// SetSpeedShield.
			SetSpeedShield(Factory.RadiusMagnetism);
		}
		else
		{
			DeactivateSpeedShield();
		}
		m_bInSpeed = Value;
	}
	
	public void SetSpeedShield(float Radius) {
		AnimSpeedShieldScript.uvAnimationTileX = 4;
		AnimSpeedShieldScript.uvAnimationTileY = 4;
		AnimSpeedShieldScript.framesPerSecond = 24;
		AnimSpeedShieldScript.FirstIndex = 0;
		AnimSpeedShieldScript.FirstFrame = 0;
		AnimSpeedShieldScript.LastFrame = 15;
		SpeedShield.transform.position = transform.position;
		SpeedShield.transform.GetChild(0).localScale = new Vector3(Radius * 2, Radius * 2, Radius * 2);
		SpeedShield.transform.GetChild(0).renderer.enabled = true;
		AnimSpeedShieldScript.enabled = true;
	}
	
	public void DeactivateSpeedShield() {
		
		if (AnimSpeedShieldScript != null) {
			AnimSpeedShieldScript.transform.GetChild(0).renderer.enabled = false;
			AnimSpeedShieldScript.enabled = false;
		}
	}
	
	/// <summary>
	/// Ignored while a bubble is already animating. Id 0 shows frames 41-43; any other id shows
	/// 43-45. The bubble's lifetime timer restarts.
	/// </summary>
	public void SetBubble(int i) {
		if (AnimBubbleScript.enabled == false)  {
			if (i == 0)
			{
				AnimBubbleScript.FirstFrame = 41;
				AnimBubbleScript.LastFrame = 43;
			}
			else
			{
				AnimBubbleScript.FirstFrame = 43;
				AnimBubbleScript.LastFrame = 45;
			}
			AnimBubbleScript.uvAnimationTileX = 7;
			AnimBubbleScript.uvAnimationTileY = 7;
			AnimBubbleScript.framesPerSecond = 4;
			AnimBubbleScript.FirstIndex = 0;
			AnimBubbleScript.ReInitAnim();
			BubbleBeaver.transform.position = transform.position + new Vector3(-2.5f, 18.5f, 0f);
			BubbleBeaver.transform.GetChild(0).localScale = new Vector3(20f, 20f, 20f);
			BubbleBeaver.transform.GetChild(0).renderer.enabled = true;
			AnimBubbleScript.enabled = true;
			ActiveBubble = i;
			DeltaTimeAccumulatedBubble = 0f;
		}
	}
	
	/// <summary>
	/// Hides the bubble only if id i is the one showing, so a stale caller cannot hide a newer
	/// bubble.
	/// </summary>
	public void DeactivateBubble(int i) {
		if (ActiveBubble == i && BubbleBeaver != null) {
			BubbleBeaver.transform.GetChild(0).renderer.enabled = false;
			AnimBubbleScript.enabled = false;
		}
	}
	
	/// <summary>
	/// Hides the bubble whatever id it has; the null check allows calls before InitPlayer.
	/// </summary>
	public void DeactivateBubble() {
		if (BubbleBeaver != null) {
			BubbleBeaver.transform.GetChild(0).renderer.enabled = false;
			AnimBubbleScript.enabled = false;
		}
	}
	
	/// <summary>
	/// After the store closes, reloads the score from currency and re-applies the textures for the
	/// equipped skin and surf.
	/// </summary>
	private void OnStoreClose()
	{
		GlobalScore = VirtualStoreCurrency.currencyAmount;
		FieldScore.GetComponent<TextMesh>().text = GlobalScore.ToString();
		LoadBeaverTextures();
	}
	
	/// <summary>
	/// Random volume: Random.Range(0,50) with ints gives 0..49, so the volume is 0.5 to 0.99.
	/// </summary>
	public void PlaySound(AudioClip Clip, bool RandomVolume) {
		if (RandomVolume)
		{
			float Volume = Random.Range(0, 50);
			Volume = 0.5f + (Volume / 100);
			BeaverSource.PlayOneShot(Clip, Volume);
		}
		else
		{
			BeaverSource.PlayOneShot(Clip);
		}
	}
	
	/// <summary>
	/// Plays BeaverSource with the clip it already holds, which InitPlayer set to PafSound.
	/// </summary>
	public void PlayBeaverSound(AudioClip Clip)
	{
		BeaverSource.Play();
	}
	
	public void PlayCoinsSound()
	{
		CoinsSource.Play();
	}
	
	public void PlaySwitchSound()
	{
		SwitchSource.Play();
	}
	
	public void PlayMalusSound()
	{
		MalusSource.Play();
	}
	
	public void PlayDynamiteSound()
	{
		DynamiteSource.Play();
	}
	
	/// <summary>
	/// Replaces the clip on the shared source, so a new call restarts the sound with the new clip.
	/// </summary>
	public void PlayElementInWaveSound(AudioClip Clip)
	{
		InWaveSource.clip = Clip;
		InWaveSource.Play();
	}
	
}
