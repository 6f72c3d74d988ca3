/*
 * Spawns, moves and removes the coins, maluses, bonuses and special hazards of a side-scrolling
 * run. Each frame, Update counts down the bonus and life timers and measures scrolled distance to
 * decide when ExecuteNormalPhase emits the next pattern. It also advances the sine, missile and
 * laser sequences, then calls MoveItems, which scrolls every spawned object and removes those that
 * leave the screen, explode or are flagged removed. Patterns are prefab groups loaded from
 * Resources into three difficulty tiers, and ExecuteNormalPhase alternates a run of coin slots
 * with a run of malus slots. ListItems, ListReverseItems, LaserMalus and MissileMalus are shared
 * by the spawners, MoveItems, the destroy methods and Reset.
 */
using UnityEngine;
using System.Collections.Generic;

public class ItemManagerScript : MonoBehaviour {

	//Script
	private PlayerScript Player;
	private WaterLevel Water;
	private CameraScript MainCameraScript;
	private SkeletalImplementationScript SkeletalScript;
	private LevelManagerScript LevelManager;
	private BonusManagerScript BonusManager;
	private ItemFactory Factory;

	//Switch
	public Transform SwitchHaloPrefab;

	//Instance
	private GameObject Items;
	/// <summary>
	/// Items, Malus and TimeItems are empty scene objects used as parents that group spawned
	/// objects by kind in the hierarchy.
	/// </summary>
	private GameObject Malus;
	private GameObject TimeItems;

	//Transfom
	public List<GameObject> ListItems;
	/// <summary>
	/// ListItems move toward negative x and are dropped past 0.6 screen widths left of the camera.
	/// ListReverseItems move toward positive x and are dropped past 0.6 screen widths to its right.
	/// </summary>
	public List<GameObject> ListReverseItems;

	//Pattern
	private bool TransitionMalusItems = false;
	private float DeltaTimeAccumulatedSequence;
	/// <summary>
	/// Distance scrolled since the last pattern slot. It grows by CurrentSpeed × deltaTime and is
	/// frozen while a laser wave is pending.
	/// </summary>
	private float m_fCurrentDistanceFromLastSequence;
	/// <summary>
	/// Gap between pattern slots as a fraction of the visible world width. Update scales it by the
	/// measured width after each slot, e.g. 1 × 320 = 320 units for a 320-unit-wide view. Start
	/// assigns the raw fraction, so the first slot comes after one unit of scrolling.
	/// </summary>
	private float DistanceBetweenPatternInScreenPercent = 1;
	private float DistanceAfterLaserInScreenPercent = 0.25f;
	private float InitTimeToAddPattern;
	private float CurrentDistanceBetweenSequence;
	private float DeltaTimeAccumulatedElements;
	/// <summary>
	/// Indexed by difficulty tier 0 to 2, following the load paths in InitPattern. Each tier holds
	/// patterns, and each pattern is the list of child objects of one prefab, whose tags and
	/// positions serve as spawn templates.
	/// </summary>
	public List<List<GameObject>>[] ListCoinsPattern;
	public List<List<GameObject>>[] ListMalusPattern;
	private int NbPattern = 0;
	public int[] IndexPattern = new int[3];
	/// <summary>
	/// One index shared by the coin and malus lists, so whichever list ChooseNewPattern ran on last
	/// is the one it fits.
	/// </summary>
	public int CurrentPattern = 0;
	private int NbCoinPatterns = 0;
	private int NbMalusPatterns = 0;
	/// <summary>
	/// Inclusive bounds for the run lengths. SelectPatternSequence adds 1 to the max because
	/// Random.Range on ints excludes its upper bound.
	/// </summary>
	public int NbMinCoinPatterns = 1;
	public int NbMaxCoinPatterns = 3;
	public int NbMinMalusPatterns = 3;
	public int NbMaxMalusPatterns = 7;
	private int IndexDifficultyPattern = 0;
	/// <summary>
	/// Target speed while fast motion is on. SetFastMotion sets it to the speed at activation plus
	/// Player.FastSpeed.
	/// </summary>
	private float CurrentFastSpeed;

	//Speed
	private float CurrentSpeed;
	/// <summary>
	/// MoveItems maps the skeletal filling percent linearly onto this range. At 50% the target is
	/// 90 + 160 × 0.5 = 170.
	/// </summary>
	private float GlobalMoveSpeedMin = 90;
	private float GlobalMoveSpeedMax = 250;
	/// <summary>
	/// Start copies this into CurrentSpeed and InitMoveSpeed, and MoveItems recomputes it every
	/// frame from the filling percent.
	/// </summary>
	public float GlobalMoveSpeed = 150;
	private float InitMoveSpeed;
	//Element
	private List<Material> MaterialsMalusItems;

	//Sine behavior
	private int NbSineItem = 0;
	/// <summary>
	/// Scrolled distance since the last sine item. A new one spawns each time this passes
	/// DistanceBetweenSinItem, so items in a run are 30 world units apart.
	/// </summary>
	private float DistanceSinceLastSinItem;
	private float DistanceBetweenSinItem = 30;
	/// <summary>
	/// When true, the sine run alternates small and medium coins. When false, the run is all small
	/// maluses.
	/// </summary>
	private bool SineTimeItem;
	private float InitTimeSpecialPattern;
	private float AngleSineItem;
	private float FrequencySineItem;
	/// <summary>
	/// Spawn x of sine items relative to the camera, fixed for the whole run when it is set up.
	/// </summary>
	private float m_fSinItemOffsetCenterX;

	//Malus
	private GameObject MissileMalus;
	/// <summary>
	/// Laser maluses spawned with zero speed. They all get LaserSpeed at once when
	/// DeltaTimeAccumulatedLaserMalus passes TimeToMoveLaserMalus.
	/// </summary>
	private List<GameObject> LaserMalus;
	private float DeltaTimeAccumulatedMissileMalus;
	/// <summary>
	/// Bounds for the random delay before a missile stops tracking the player's height and
	/// launches.
	/// </summary>
	private float TimeToMoveMissileMalusMin = 1.5f;
	private float TimeToMoveMissileMalusMax = 3.5f;
	private float TimeToMoveMissileMalus;
	public float MissileSpeed = 200f;
	private float DeltaTimeAccumulatedLaserMalus;
	public float TimeToMoveLaserMalus;
	public float LaserSpeed = 200f;

	/// <summary>
	/// Split items switch on sine motion once their x drops below this. SplitPattern and
	/// SplitPatternTime draw it as 45 + 2 × (0..9), giving 45 to 63.
	/// </summary>
	private float RandomXSplit;

	//Shield
	private bool UpScaleSwitch;
	/// <summary>
	/// ActivateSwitch keeps the halo animating in Update. UpScaleSwitch picks growing (true) or
	/// shrinking (false).
	/// </summary>
	private bool ActivateSwitch;

	/// <summary>
	/// Explosion animations are kept here until their Index passes 14, then handed back to the
	/// factory.
	/// </summary>
	private List<AnimPlayerScript> ListExplosion;

	/// <summary>
	/// Toggle shared by the sine run in Update, SplitPatternTime and CirclePattern, so the
	/// alternation between coin sizes carries over from one run to the next.
	/// </summary>
	private bool AddDynamite = true;

	//Level Pattern Data
	public int LevelPattern = 0;
	/// <summary>
	/// LevelPattern rises by one each time the distance score grows 300 past this mark. It is
	/// capped at 9 so it stays inside the ten-entry per-level tables.
	/// </summary>
	private float DistanceOfLastPatternLevel = 0f;
	private float DistanceBetweenPatternLevel = 300f;

	//Mask behavior
	GameObject SwitchHalo; 

	//Space factor
	public float HaloScaleSpeedX = 100;
	/// <summary>
	/// Growth and shrink rates of the halo scale in units per second.
	/// </summary>
	public float HaloScaleSpeedY = 400;
	
	//Sine Malus
	public float FrequencyMalus = 100;
	public float HeightSineMalus = 3;
	
	//Bonus Item behaviour
	private float BonusItemStartTime = 20;
	/// <summary>
	/// Seconds between bonus spawns after the first one, which comes after BonusItemStartTime.
	/// </summary>
	private float BonusItemPeriod = 30;
	private float m_fRemainingTimeBonusItem;

	//Life Item behaviour
	private float LifeItemStartTime = 35;
	/// <summary>
	/// Seconds until the next life item, indexed by LevelPattern. At level 8 it is 45 s.
	/// </summary>
	private float [] LifeItemPeriod = new float[] {30, 30, 30, 30, 30, 30, 35, 40, 45, 50};
	private float m_fRemainingTimeLifeItem;

	/// <summary>
	/// Per-level chance that a pattern slot gets special handling instead of a normal pattern. It
	/// is 0 at levels 0–1 and 0.3 at levels 7–9.
	/// </summary>
	private float [] m_oSpecialPatternProbabilities = new float [] {0, 0, 0.1f, 0.1f, 0.2f, 0.2f, 0.2f, 0.3f, 0.3f, 0.3f};
	/// <summary>
	/// Per-level seconds between skeletal elements, from 2 s at level 0 down to 0.75 s at level 9.
	/// </summary>
	private float [] m_oTimeToAddElements = new float [] {2, 1.75f, 1.5f, 1.25f, 1, 0.95f, 0.9f, 0.85f, 0.8f, 0.75f};

	/// <summary>
	/// Weights passed to gkRandom.SelectIndexByProbabilities. The returned index is cast to
	/// EBonusType, so position i weights the enum value i.
	/// </summary>
	private List<float> m_oBonusProbabilities = new List<float> { 2, 10, 3, 5, 8};



	/// <summary>
	/// While true, Update stops adding scrolled distance, so no new slot is emitted until the laser
	/// wave launches or a bomb, DestroyAllItems or Reset clears it.
	/// </summary>
	private bool m_bWaitingForPatternEnd = false;
	private List< List< GameObject > > m_rCurrentPattern;

	private void Start()
	{
		// The first bonus and life item use the start delays; later ones use the periods.
		m_fRemainingTimeBonusItem = BonusItemStartTime;
		m_fRemainingTimeLifeItem = LifeItemStartTime;

		//Ref
		Player = GetComponent<PlayerScript>();
		Water = GetComponent<WaterLevel>();
		SkeletalScript = GetComponent<SkeletalImplementationScript>();
		Factory = GetComponent<ItemFactory>();

		//Files
		Items = new GameObject("Items");
		Malus = new GameObject("Malus");
		TimeItems = new GameObject("TimeItems");

		SwitchHalo = Instantiate(SwitchHaloPrefab.gameObject, new Vector3(-50, 100, 0), Quaternion.Euler(0, 0, 20)) as GameObject;

		BonusManager = GetComponent<BonusManagerScript>();
		// BonusManager, SkeletalScript, Factory and Player are initialised before the camera
		// script, because MainCameraScript and LevelManager are read from Player only after
		// InitPlayer.
		BonusManager.InitBonusManager();

		//Init
		SkeletalScript.InitSkeletalScript();
		Factory.InitFactory();
		Player.InitPlayer();
		LevelManager = Player.LevelManager;
		MainCameraScript = Player.MainCameraScript;
		MainCameraScript.InitCameraScript();

		CurrentSpeed = GlobalMoveSpeed;
		InitMoveSpeed = GlobalMoveSpeed;
		CurrentFastSpeed = Player.FastSpeed;

		ListItems = new List<GameObject>();
		ListReverseItems = new List<GameObject>();
		ListExplosion = new List<AnimPlayerScript>();
		LaserMalus = new List<GameObject>();

		//Timer add items
		CurrentDistanceBetweenSequence = DistanceBetweenPatternInScreenPercent;
		InitTimeToAddPattern = DistanceBetweenPatternInScreenPercent;
		InitTimeSpecialPattern = DistanceBetweenPatternInScreenPercent;

		//Init Colliders
		DecreaseMagnetismItem();

		// InitPattern needs nothing from this index. ChooseNewPattern recomputes it from
		// LevelPattern on every call.
		IndexDifficultyPattern = LevelManager.GetIndexDifficultyPattern( LevelPattern );
		InitPattern();

		CurrentPattern = 0;
		SelectPatternSequence();
		// InitPatternChoice picks malus first and coin last, so CurrentPattern ends up indexing a
		// coin pattern, matching the coin phase the run starts in.
		InitPatternChoice();
	}

	private void SelectPatternSequence()
	{
		// With the defaults, a coin run lasts 1 to 3 slots and a malus run 3 to 7 slots.
		NbCoinPatterns = Random.Range(NbMinCoinPatterns, NbMaxCoinPatterns + 1);
		NbMalusPatterns = Random.Range(NbMinMalusPatterns, NbMaxMalusPatterns + 1);
	}
	
	private void Update() 
	{		
		// After game over only the skeletal elements move and finished explosions are cleaned up.
		// No spawning or item movement happens.
		if(!Player.IsGameOver)
		{
			// Add Bonus Item if needed.
			m_fRemainingTimeBonusItem -= Time.deltaTime;
			// The timer is reset to the full period, so any overshoot below zero is dropped rather
			// than carried over.
			if( m_fRemainingTimeBonusItem <= 0 )
			{
				m_fRemainingTimeBonusItem = BonusItemPeriod;
				AddBonus();
			}

			// Add Life Item if needed.
			m_fRemainingTimeLifeItem -= Time.deltaTime;
			if( m_fRemainingTimeLifeItem <= 0 )
			{
				// The new period is read at the current LevelPattern, so the gaps lengthen from
				// level 6 onward, e.g. 50 s at level 9.
				m_fRemainingTimeLifeItem = LifeItemPeriod[ LevelPattern ];
				AddLife();
			}

			//Pattern
			if(m_fCurrentDistanceFromLastSequence > CurrentDistanceBetweenSequence)
			{
				DeltaTimeAccumulatedSequence = 0;
				// ExecuteNormalPhase can call AddLaserMalus, which is why LaserMalus is checked
				// only after it.
				ExecuteNormalPhase();
				if( LaserMalus.Count > 0 )
				{
					m_bWaitingForPatternEnd = true;
					// The world width is the distance between viewport points (0,0) and (1,0).
					// After a laser wave the next gap is a quarter of that width, and distance
					// stays frozen until the wave launches.
					CurrentDistanceBetweenSequence = DistanceAfterLaserInScreenPercent * (Camera.main.ViewportToWorldPoint(Vector3.right) - Camera.main.ViewportToWorldPoint(Vector3.zero)).magnitude;
				}
				else
				{
					CurrentDistanceBetweenSequence = DistanceBetweenPatternInScreenPercent * (Camera.main.ViewportToWorldPoint(Vector3.right) - Camera.main.ViewportToWorldPoint(Vector3.zero)).magnitude;
				}
				m_fCurrentDistanceFromLastSequence = 0;
			}
			else
			{
				if( !m_bWaitingForPatternEnd )
				{
					// Distance is CurrentSpeed integrated over time, so faster scrolling brings
					// patterns sooner in real time.
					m_fCurrentDistanceFromLastSequence += CurrentSpeed * Time.deltaTime;
				}
				DeltaTimeAccumulatedSequence += Time.deltaTime;
			}

			MainCameraScript.MoveBackground();
			Player.UpdateCenterScreenText();

			//Add 
			if(!Player.FreezedTime && DeltaTimeAccumulatedElements > m_oTimeToAddElements[ LevelPattern ])
			{
				// An element is added 0.6 screen widths right of the camera every
				// m_oTimeToAddElements[LevelPattern] seconds. While time is frozen the timer keeps
				// accumulating, so one is added on the first unfrozen frame once the interval has
				// passed.
				SkeletalScript.AddElement(MainCameraScript.transform.position.x + MainCameraScript.WidthScreen * 0.6f);
				DeltaTimeAccumulatedElements = 0;
			}
			else
			{
				DeltaTimeAccumulatedElements += Time.deltaTime;
			}

			// NbSineItem is set by SpecialPatternSineMalus or AddTimePattern, and each spawn here
			// consumes one until the run ends.
			if(NbSineItem > 0)
			{
				if(DistanceSinceLastSinItem > DistanceBetweenSinItem)
				{
					if(SineTimeItem)
					{
						if(AddDynamite)
						{
							// Type 0 and type 2 alternate through AddDynamite, giving small,
							// medium, small, and so on.
							AddSineItem(0);
							AddDynamite = false;
						}
						else
						{
							AddSineItem(2);
							AddDynamite = true;
						}	
						NbSineItem--;
					}
					else
					{
						AddSineItem(1);
						NbSineItem--;
					}

					// Reset to zero rather than reduced by the gap, so spacing can stretch by up
					// to one frame of travel.
					DistanceSinceLastSinItem = 0;
				}
				else
				{
					DistanceSinceLastSinItem += Time.deltaTime * CurrentSpeed;
				}
			}

			if(MissileMalus != null)
			{
				// Until the delay passes, the missile follows the player's height each frame. Once
				// launched, it keeps its last height.
				if(DeltaTimeAccumulatedMissileMalus > TimeToMoveMissileMalus)
				{
					ItemScript m_Script = MissileMalus.GetComponent<ItemScript>();
					m_Script.MoveSpeed = MissileSpeed;
					m_Script.CurrentMoveSpeed = MissileSpeed;

					// Only this reference is cleared. The object stays in ListItems and, being
					// SpecialMove, then moves by its own MissileSpeed.
					MissileMalus = null;

					Player.DeactivateBubble(0);
				}
				else
				{
					MissileMalus.transform.position = new Vector3(MissileMalus.transform.position.x, Player.transform.position.y, MissileMalus.transform.position.z);
					DeltaTimeAccumulatedMissileMalus += Time.deltaTime;
				}
			}

			if(LaserMalus.Count > 0)
			{
				if(DeltaTimeAccumulatedLaserMalus > TimeToMoveLaserMalus)
				{
					// Every pending laser gets its speed in the same frame, and the list is
					// emptied from the front.
					while(LaserMalus.Count > 0)
					{
						ItemScript m_ScriptB = LaserMalus[0].GetComponent<ItemScript>();
						m_ScriptB.MoveSpeed = LaserSpeed;
						m_ScriptB.CurrentMoveSpeed = LaserSpeed;

						LaserMalus.RemoveAt(0);
					}
					Player.DeactivateBubble(0);

					// Releases the distance freeze set when the wave was spawned, so pattern
					// spacing resumes.
					m_bWaitingForPatternEnd = false;
				}
				else
				{
					DeltaTimeAccumulatedLaserMalus += Time.deltaTime;		
				}
			}
			
			if((Player.ComputeDistanceScore() - DistanceOfLastPatternLevel) > DistanceBetweenPatternLevel)
			{
				// Example: at a score of 650 after a mark at 300, the level rises and the mark
				// moves to 650. Beyond level 9 only the mark moves.
				if(LevelPattern < 9)
					++LevelPattern;
				DistanceOfLastPatternLevel = Player.ComputeDistanceScore();
			}

			MoveItems();
			BonusManager.UpdateBonus();

			// i is decremented after RemoveAt so the element shifted into slot i is checked too.
			for(int i=0; i<ListExplosion.Count; ++i)
			{
				if(ListExplosion[i].Index > 14)
				{	
					Factory.DestroyExplosion(ListExplosion[i].gameObject);
					ListExplosion.RemoveAt(i);
					i--;
				}
			}

			if(ActivateSwitch)
			{
				float HaloScaleX = 0;
				float HaloScaleY = 0;

				if(UpScaleSwitch)
				{
					// Growing first adds 400 to y in one step while y is below 400, taking a zero
					// scale straight to 400. Then x grows at HaloScaleSpeedX per second until it
					// reaches 180, about 1.8 s at the default 100.
					if(SwitchHalo.transform.localScale.y < 400)
					{
						HaloScaleY = 400;
					}
					else if(SwitchHalo.transform.localScale.x < 180)
					{
						HaloScaleX = HaloScaleSpeedX * Time.deltaTime;
					}
				}
				else
				{
					// Shrinking reduces x first. Once x is at or below zero the halo is zeroed,
					// hidden and stops animating.
					if(SwitchHalo.transform.localScale.x > 0)
					{
						HaloScaleX = -HaloScaleSpeedX * Time.deltaTime;
					}
					else if(SwitchHalo.transform.localScale.y > 0)
					{
						HaloScaleY = -HaloScaleSpeedY * Time.deltaTime;
					}

					if(SwitchHalo.transform.localScale.x <= 0)
					{
						ActivateSwitch = false;
						HaloScaleX = 0;
						HaloScaleY = 0;

						SwitchHalo.transform.localScale = Vector3.zero;

						SwitchHalo.active = false;
					}
				}

				SwitchHalo.transform.localScale += new Vector3(HaloScaleX, HaloScaleY, 0);
			}
		}
		else
		{
			SkeletalScript.MoveElementsGameOver();
			for(int i=0; i<ListExplosion.Count; ++i)
			{
				if(ListExplosion[i].Index > 14)
				{	
					Factory.DestroyExplosion(ListExplosion[i].gameObject);
					ListExplosion.RemoveAt(i);
					i--;
				}
			}
		}


		// The camera speed is set every frame, including after game over, so it always matches
		// CurrentSpeed.
		MainCameraScript.CurrentMoveSpeed = CurrentSpeed;
		
	}


	public void ExecuteNormalPhase()
	{
		if(TransitionMalusItems)
		{
			// In the malus phase, the chance m_oSpecialPatternProbabilities[LevelPattern] picks a
			// special pattern; otherwise the current malus pattern is emitted and the next one
			// chosen. At level 0 the chance is 0, so malus patterns are always used.
			if( Random.Range( 0f, 1f ) >= m_oSpecialPatternProbabilities[ LevelPattern ] )
			{
				AddItems( ListMalusPattern[ IndexDifficultyPattern ] );
				CurrentDistanceBetweenSequence = DistanceBetweenPatternInScreenPercent;
				ChooseNewPattern( ListMalusPattern );
			}
			else
			{
				AddSpecialPattern();
				CurrentDistanceBetweenSequence = DistanceBetweenPatternInScreenPercent;
			}
			NbPattern++;

			// NbPattern counts slots of either kind. After NbMalusPatterns slots the coin phase
			// begins with a freshly chosen coin pattern and newly drawn run lengths.
			if(NbPattern >= NbMalusPatterns)
			{
				NbPattern = 0;
				TransitionMalusItems = false;
				ChooseNewPattern(ListCoinsPattern);
				SelectPatternSequence();
			}
		}
		else
		{
			// In the coin phase, the same chance makes the slot pass with no coins while NbPattern
			// still advances.
			if( Random.Range( 0f, 1f ) < m_oSpecialPatternProbabilities[ LevelPattern ] )
			{
				CurrentDistanceBetweenSequence = DistanceBetweenPatternInScreenPercent;
			}
			else
			{
				AddItems( ListCoinsPattern[ IndexDifficultyPattern ] );
				CurrentDistanceBetweenSequence = DistanceBetweenPatternInScreenPercent;
				ChooseNewPattern( ListCoinsPattern );
			}
			NbPattern++;

			// Entering the malus phase picks a malus pattern, so CurrentPattern then indexes the
			// malus list.
			if(NbPattern >= NbCoinPatterns)
			{
				NbPattern = 0;
				TransitionMalusItems = true;
				ChooseNewPattern(ListMalusPattern);
			}

		}
	}

	private void InitPatternChoice()
	{
		ChooseNewPattern(ListMalusPattern);
		ChooseNewPattern(ListCoinsPattern);
	}

	public void AddItems(List<List<GameObject>> ListPattern)
	{
		//Random pattern variations
		int i_Rand = Random.Range(0, 2);
		if(i_Rand == 0)
		{
			FrequencyMalus = -FrequencyMalus;
		}
		// CurrentPattern can exceed this list's size when it was chosen for the other list or an
		// empty tier. In that case nothing spawns, though the frequency flip above has already
		// happened.
		if(CurrentPattern >= ListPattern.Count)
			return;

		float InitDelta = MainCameraScript.WidthScreen;

		for(int i=0; i<ListPattern[CurrentPattern].Count; ++i)
		{
			// Template positions are offsets from a point one screen width right of the camera.
			// Template y is used as is, since the added vector has zero y.
			Vector3 Pos = new Vector3(MainCameraScript.transform.position.x + InitDelta, 0, 0) + ListPattern[CurrentPattern][i].transform.position;

			GameObject TempGO;
			if(ListPattern[CurrentPattern][i].tag == "Dynamite")
			{
				TempGO = Factory.InstantiateLaunchableDynamite(Pos, Quaternion.identity);

				TempGO.transform.parent = TimeItems.transform;
				TempGO.GetComponent<TimeItemScript>().Start();
			}
			else
			{
				if(ListPattern[CurrentPattern][i].tag == "SmallCoin")
				{
					TempGO = Factory.InstantiateCoin(Pos, Quaternion.identity, 0);
					ItemScript m_Script = TempGO.GetComponent<ItemScript>();

					// Staggers the coin animation start by template x, e.g. x = 50 gives 50 / 5 +
					// 60 = 70.
					TempGO.GetComponent<AnimPlayerScript>().FirstIndex = (int) ( ListPattern[CurrentPattern][i].transform.position.x / 5  ) + 60;

					TempGO.transform.parent = Items.transform;
					m_Script.Start();
				}
				else if(ListPattern[CurrentPattern][i].tag == "MediumCoin")
				{
					TempGO = Factory.InstantiateCoin(Pos, Quaternion.identity, 1);
					ItemScript m_Script = TempGO.GetComponent<ItemScript>();

					TempGO.transform.parent = Items.transform;
					m_Script.Start();
				}
				else if(ListPattern[CurrentPattern][i].tag == "BigCoin")
				{
					TempGO = Factory.InstantiateCoin(Pos, Quaternion.identity, 2);
					ItemScript m_Script = TempGO.GetComponent<ItemScript>();

					TempGO.transform.parent = Items.transform;
					m_Script.Start();
				}
				else
				{
					if(ListPattern[CurrentPattern][i].tag == "SmallMalus")
					{
						TempGO = Factory.InstantiateMalus(Pos, 0);
						ItemMalusScript m_Script = TempGO.GetComponent<ItemMalusScript>();

						m_Script.Sine = true;
						m_Script.PatternMalus = true;

						m_Script.Frequency = FrequencyMalus;
						m_Script.HeightSine = HeightSineMalus;
						// Each malus gets a sine phase decreasing with its child index, e.g. 320
						// for the first and 290 for the fourth, so the pattern ripples as a wave.
						m_Script.Angle = 320 - i*10;

						m_Script.Start();

						TempGO.transform.parent = Malus.transform;
					}
					else if(ListPattern[CurrentPattern][i].tag == "MediumMalus")
					{
						TempGO = Factory.InstantiateMalus(Pos, 1);
						ItemMalusScript m_Script = TempGO.GetComponent<ItemMalusScript>();

						m_Script.Sine = true;
						m_Script.PatternMalus = true;
						m_Script.Frequency = FrequencyMalus;
						m_Script.HeightSine = HeightSineMalus;
						m_Script.Angle = 320 - i*10;

						m_Script.Start();

						TempGO.transform.parent = Malus.transform;
					}
					else
					{
						// Any tag not matched above spawns a size 2 malus with its own collider
						// center.
						TempGO = Factory.InstantiateMalus(Pos, 2);
						ItemMalusScript m_Script = TempGO.GetComponent<ItemMalusScript>();

						m_Script.Sine = true;
						m_Script.PatternMalus = true;
						m_Script.Frequency = FrequencyMalus;
						m_Script.HeightSine = HeightSineMalus;
						m_Script.Angle = 320 - i*10;
						m_Script.CenterCollider = new Vector3(-1, 1, 0);

						m_Script.Start();

						TempGO.transform.parent = Malus.transform;
					}
				}
			}
			// Every spawned object, including dynamite and maluses, goes into ListItems and moves
			// left with the rest.
			ListItems.Add(TempGO);
		}

	}

	public void AddBigCoin()
	{
		int i_Random = Random.Range(0, 10);
		// r in 0..9 places the coin between the player's height and 90% of the way to
		// MaxWaterLevel. For example, a height of 20, a max of 120 and r = 5 give j = 50 and y =
		// 70.
		float j = (Water.MaxWaterLevel - Player.VerticalPosition) * i_Random / 10;
		Vector3 Pos = new Vector3 (MainCameraScript.transform.position.x + MainCameraScript.WidthScreen * 0.6f, j + Player.VerticalPosition, 0);
		GameObject Temp = Factory.InstantiateCoin(Pos, Quaternion.identity, 2);
		ItemScript ms = Temp.GetComponent<ItemScript>();
		// SpecialMove makes MoveItems move it at its own speed of 80 instead of the scroll speed.
		ms.MoveSpeed = 80;
		ms.SpecialMove = true;

		ms.Start();

		ListItems.Add(Temp);
	}

	public void AddLife()
	{
		int i_Random = Random.Range(0, 10);
		// Same height rule and speed as AddBigCoin.
		float j = (Water.MaxWaterLevel - Player.VerticalPosition) * i_Random / 10;
		Vector3 Pos = new Vector3 (MainCameraScript.transform.position.x + MainCameraScript.WidthScreen * 0.6f, j + Player.VerticalPosition, 0);
		GameObject Temp = Factory.InstantiateLife(Pos, Quaternion.identity);
		ItemScript ms = Temp.GetComponent<ItemScript>();
		ms.MoveSpeed = 80;
		ms.SpecialMove = true;
		
		ms.Start();
		
		ListItems.Add(Temp);
	}
	
	//Add a bonus in a random pos in a range depending of the existing water level
	public void AddBonus()
	{
		int i_Random = Random.Range(0, 10);
		float j = (Water.MaxWaterLevel - Player.VerticalPosition) * i_Random / 10;
		// The type is drawn once per spawn from the weights in m_oBonusProbabilities.
		BonusManagerScript.EBonusType k = SelectNextBonusType();
		Vector3 Pos = new Vector3 (MainCameraScript.transform.position.x + MainCameraScript.WidthScreen * 0.6f, j + Player.VerticalPosition, 0);
		GameObject Temp = Factory.InstantiateBonus(Pos, Quaternion.identity, k);
		ItemScript ms = Temp.GetComponent<ItemScript>();
		ms.MoveSpeed = 80;
		ms.SpecialMove = true;
		
		ms.Start();

		ListItems.Add(Temp);
	}

	public BonusManagerScript.EBonusType SelectNextBonusType()
	{
		BonusManagerScript.EBonusType k = (BonusManagerScript.EBonusType) gkRandom.SelectIndexByProbabilities( m_oBonusProbabilities );
        return k;
	}

	public void AddSineItem(int Type)
	{
		// Spawns at the vertical middle of the water range. HeightSine is set to half that range,
		// so the wave spans from MinWaterLevel to MaxWaterLevel.
		Vector3 Pos = new Vector3(MainCameraScript.transform.position.x + m_fSinItemOffsetCenterX, Water.MinWaterLevel + (Water.MaxWaterLevel - Water.MinWaterLevel)/2  , 0);

		GameObject TempGO;
		switch(Type)
		{
		case 0:
			TempGO = Factory.InstantiateCoin(Pos, Quaternion.identity, 0);
			TempGO.transform.parent = TimeItems.transform;
			break;
		case 1:
			TempGO = Factory.InstantiateMalus(Pos, 0);
			TempGO.transform.parent = Malus.transform;
			break;
		case 2:
		default:
			TempGO = Factory.InstantiateCoin(Pos, Quaternion.identity, 1);
			TempGO.transform.parent = Items.transform;
			break;
		}

		// Moves the visual child 10 units toward negative z, relative to its parent.
		TempGO.transform.GetChild(0).position += new Vector3(0,0,-10);
		ItemScript m_Script = TempGO.GetComponent<ItemScript>();		

		m_Script.Sine = true;
		m_Script.Frequency = FrequencySineItem;
		m_Script.HeightSine = (Water.MaxWaterLevel - Water.MinWaterLevel) / 2;
		m_Script.Angle = AngleSineItem;
		m_Script.Start();
	
		ListItems.Add(TempGO);
	}

	public void AddBigReverseMalus()
	{
		int i_Random = Random.Range(0, 10);
		float j = (Water.MaxWaterLevel - Player.VerticalPosition) * i_Random / 10;
		// Spawns 0.6 screen widths left of the camera. Being in ListReverseItems, it travels right
		// at its own speed of 50.
		Vector3 Pos = new Vector3 (MainCameraScript.transform.position.x - MainCameraScript.WidthScreen * 0.6f, j + Player.VerticalPosition, 0);

		//Step 1 : Create the Malus for the Pool.
		GameObject Temp = Factory.InstantiateMalus(Pos, 2);
		Temp.transform.GetChild(0).position += new Vector3(0, 0, -10);
		ItemScript ms = Temp.GetComponent<ItemScript>();
		ms.MoveSpeed = 50;
		ms.SpecialMove = true;
		ms.CenterCollider = new Vector3(2,1,0);
		
		// The visual child is turned by 180 degrees on y and z and its z scale negated, so the
		// sprite faces the reverse direction. The collider center is shifted to match.
		Temp.transform.GetChild(0).rotation = Quaternion.Euler(0,180,180);
		Vector3 temp = Temp.transform.GetChild(0).localScale;
		Temp.transform.GetChild(0).localScale = new Vector3(temp.x, temp.y, -temp.z);

		ms.Start();
		Temp.transform.parent = Malus.transform;
		ListReverseItems.Add(Temp);
	}
	
	//Add a malus to rush thru the area.
	public void AddMissileMalus()
	{
		// The missile appears half a screen width ahead at the player's height. Its zero speed and
		// Taken flag keep MoveItems from moving it until Update launches it.
		Vector3 Pos = new Vector3 (MainCameraScript.transform.position.x + MainCameraScript.WidthScreen * 0.5f, Player.transform.position.y, 0);
		MissileMalus = Factory.InstantiateMalus(Pos, 2);
		MissileMalus.transform.GetChild(0).position += new Vector3(0, 0, -10);

		DeltaTimeAccumulatedMissileMalus = 0;
		
		// Float bounds, so the delay is any value from 1.5 to 3.5 s.
		TimeToMoveMissileMalus = Random.Range(TimeToMoveMissileMalusMin, TimeToMoveMissileMalusMax);
		
		ItemScript ms = MissileMalus.GetComponent<ItemScript>();
		ms.MoveSpeed = 0;
		ms.SpecialMove = true;
		ms.Taken = true;
		ms.CenterCollider = new Vector3(-1,1,0);
		
		ms.Start();
		
		MissileMalus.transform.parent = Malus.transform;
		ListItems.Add(MissileMalus);
		
		Player.SetBubble(0);
	}
	
	public void AddLaserMalus()
	{
		// 2–3 bands of 2–4 lasers each, starting from a random row 0–5.
		int i_RandomBand = Random.Range(2, 4);
		int i_RandomNb = Random.Range(2, 5);
		int i_Random = Random.Range(0, 6);
		bool ReverseDir = false;
		
		DeltaTimeAccumulatedLaserMalus = 0;
		
		// The int draw gives 7..10, so the delay is 2.8, 3.2, 3.6 or 4.0 s.
		TimeToMoveLaserMalus = Random.Range(7, 11) * 4f/10;
		
		for(int k=0; k<i_RandomBand; ++k)
		{			
			int i_Rand = Random.Range(0, 2);
			if(i_Rand == 0)
			{	
				ReverseDir = true;
			}
			else
			{	
				ReverseDir = false;
			}
			float iPosX = 0;
			// Reverse bands shift 20 units right unless gkAdRemoveAdsPlugin.adsRemoved is true or
			// the platform is Android.
			if(!gkAdRemoveAdsPlugin.adsRemoved && Application.platform != RuntimePlatform.Android)
			{
				iPosX = 20f;
			}
			for(int i=0; i<i_RandomNb; ++i)
			{
				// Each band takes row (i_Random + k) % 6, a fraction 0 to 1 of the span from the
				// player up to MaxWaterLevel. For example, i_Random = 5 and k = 1 give row 0, so
				// rows wrap. All lasers in one band share that height.
				float j = (Water.MaxWaterLevel - Player.VerticalPosition) * ((i_Random + k) % 6) / 5;
				Vector3 Pos;
				if(ReverseDir)
				{
					// Reverse bands start 111 units left of the camera and extend 30 further left
					// per laser. Normal bands mirror this on the right.
					Pos = new Vector3 (MainCameraScript.transform.position.x - 111 - i* 30 + iPosX, j + Player.VerticalPosition, 0);
				}
				else
				{
					Pos = new Vector3 (MainCameraScript.transform.position.x + 111 + i* 30, j + Player.VerticalPosition, 0);
				}
				GameObject Temp = Factory.InstantiateMalus(Pos, 1);
				Temp.transform.GetChild(0).position += new Vector3(0, 0, -10);
				ItemScript ms = Temp.GetComponent<ItemScript>();
				ms.MoveSpeed = 0;
				ms.SpecialMove = true;
				ms.Taken = true;		
				
				ms.Start();
				
				Temp.transform.parent = Malus.transform;
				LaserMalus.Add(Temp);
				
				// Reverse lasers are flipped and tracked in ListReverseItems but stay in
				// LaserMalus, so the single launch in Update still starts them.
				if(ReverseDir)
				{
					Temp.transform.GetChild(0).rotation = Quaternion.Euler(0,180,180);
					ms.CenterCollider = new Vector3(2,1,0);
					Vector3 temp = Temp.transform.GetChild(0).localScale;
					Temp.transform.GetChild(0).localScale = new Vector3(temp.x, temp.y, -temp.z);
					ListReverseItems.Add(Temp);
				}
				else
				{
					ListItems.Add(Temp);
				}
			}
			
		}
		
		Player.SetBubble(0);
	}


	public void SplitPattern()
	{
		// The frequency magnitude is 50..99. The two bands use opposite signs, so they later swing
		// in opposite directions.
		int i_Rand = Random.Range(50, 100);
		RandomXSplit = 45 + Random.Range(0, 10) * 2;
		int CardDrawn = Random.Range(0, 2);
		bool bool_Start = true;
		
		if(CardDrawn == 0)
			bool_Start = false;
		
		int i_RandomNb = Random.Range(2, 5);

		float InitDelta = MainCameraScript.WidthScreen;

		for(int i_BandCount = 0; i_BandCount<2; ++i_BandCount)
		{
			for(int i=0; i<i_RandomNb; ++i)
			{
				float j;
				// With bool_Start the bands sit at 3/6 and 4/6 of the water range. Otherwise (6 %
				// 7)/6 = 1 and (7 % 7)/6 = 0 place them at the top and bottom.
				if(bool_Start)
					j = (Water.MaxWaterLevel - Water.MinWaterLevel) * (3 + i_BandCount) / 6;
				else
					j = (Water.MaxWaterLevel - Water.MinWaterLevel) * ((6 + i_BandCount) % 7) / 6;
				Vector3 Pos = new Vector3 (MainCameraScript.transform.position.x + InitDelta + i* 30, Water.MinWaterLevel + j, 0);
				GameObject Temp = Factory.InstantiateMalus(Pos, 0);
				Temp.transform.GetChild(0).position += new Vector3(0, 0, -10);
				ItemScript ms = Temp.GetComponent<ItemScript>();
				ms.Sine = false;
				// Split items start without sine motion. MoveItems turns Sine on once they pass
				// RandomXSplit.
				ms.Split = true;
								
				if(i_BandCount == 0)
				{
					ms.Frequency = -i_Rand;	
				}
				else
				{
					ms.Frequency = i_Rand;
				}


				ms.HeightSine = (Water.MaxWaterLevel - Water.MinWaterLevel) / 2;
				ms.Angle = 0;
				
				ms.Start();
				Temp.transform.parent = Malus.transform;
				ListItems.Add(Temp);
			}
		}
	}

	public void SplitPatternTime()
	{
		int i_Rand = Random.Range(50, 100);
		RandomXSplit = 45 + Random.Range(0, 10) * 2;
		// 4–9 coins in a row at mid-water, 30 units apart, alternating small and medium through
		// AddDynamite. Their frequency signs alternate, starting from the side picked by
		// CardDrawn.
		int Nb = Random.Range(4, 10);
		bool bool_Start = false;

		int CardDrawn = Random.Range(0, 2);

		if(CardDrawn == 0)
			bool_Start = true;

		float InitDelta = MainCameraScript.WidthScreen;
		
		for(int i=0; i<Nb; ++i)
		{
			float j = (Water.MaxWaterLevel - Water.MinWaterLevel) / 2;
			Vector3 Pos = new Vector3 (MainCameraScript.transform.position.x + InitDelta + i* 30, Water.MinWaterLevel + j, 0);
			GameObject Temp;
			if(AddDynamite)
			{
				Temp = Factory.InstantiateCoin(Pos, Quaternion.identity, 0); 
				AddDynamite = false;
			}
			else
			{
				Temp = Factory.InstantiateCoin(Pos, Quaternion.identity, 1);
				Temp.transform.parent = Items.transform;
				AddDynamite = true;
			}
				
			Temp.transform.GetChild(0).position += new Vector3(0, 0, -10);

			ItemScript ms = Temp.GetComponent<ItemScript>();
			ms.Sine = false;
			ms.Split = true;

			ms.Start();

			if(!bool_Start)
			{
				ms.Frequency = -i_Rand;	
				bool_Start = true;
			}
			else
			{
				ms.Frequency = i_Rand;
				bool_Start = false;
			}
			
			ms.HeightSine = (Water.MaxWaterLevel - Water.MinWaterLevel) / 2;
			ms.Angle = 0;
			ListItems.Add(Temp);
		}
	}

	private void AddSpecialPattern()
	{
		int PaternType;

		// A missile still tracking the player excludes case 4, so at most one missile waits for
		// launch at a time.
		if(MissileMalus != null)
		{
			PaternType = Random.Range(0, 4);
		}
		else
		{
 		 	PaternType = Random.Range(0, 5);
		}
			
		switch(PaternType)
		{
		case 0:
			SpecialPatternSineMalus();
			break;
		case 1:
			AddBigReverseMalus();
			break;
		case 2:
			AddLaserMalus();
			break;
		case 3:
			SplitPattern();
			break;
		case 4:
			AddMissileMalus();
			break;
		}
	}
	
	private void SpecialPatternSineMalus()
	{
		SineTimeItem = false;
		// Sets up a run of 5–7 small maluses that Update spawns one per 30 units scrolled. With 5
		// items the spawn x is WidthScreen − 60 relative to the camera.
		NbSineItem = Random.Range(5, 8);
		m_fSinItemOffsetCenterX = MainCameraScript.WidthScreen - DistanceBetweenSinItem * (NbSineItem - 1) * 0.5f;
		FrequencySineItem = Random.Range(50, 100);
		int i_Rand = Random.Range(0, 2);
		if(i_Rand == 0)
		{
			FrequencySineItem = -FrequencySineItem;
		}
		AngleSineItem = Random.Range(0, 360);
	}
	
	private void AddTimePattern()
	{
		// Picks one of three coin features: a sine run of 3–5 coins spawned by Update, a split
		// row, or a circle.
		int Feature = Random.Range(0, 3);
		switch(Feature)
		{
		case 0:
			SineTimeItem = true;
			NbSineItem = Random.Range(3, 6);
			m_fSinItemOffsetCenterX = MainCameraScript.WidthScreen - DistanceBetweenSinItem * (NbSineItem - 1) * 0.5f;
			FrequencySineItem = Random.Range(50, 100);
			int i_Rand = Random.Range(0, 2);
			if(i_Rand == 0)
			{
				FrequencySineItem = -FrequencySineItem;
			}
			AngleSineItem = Random.Range(0, 360);
			break;
		case 1:
			SplitPatternTime();
			break;
		case 2:
			CirclePattern();
			break;
		}
	}
	
	private void CirclePattern()
	{
		// Radius comes from HeightSine, and the frequency magnitude is 20..69 with one sign for
		// the whole ring.
		int i_Rand = Random.Range(20, 70);
		int Nb = Random.Range(4, 10);
		int CardDrawn = Random.Range(0,2);
		
		bool bool_Start = false;
		
		if(CardDrawn == 0)
		{
			bool_Start = true;
		}
		float InitDelta = MainCameraScript.WidthScreen;
		
		for(int i=0; i<Nb; ++i)
		{
			float j = (Water.MaxWaterLevel - Water.MinWaterLevel) / 2;
			Vector3 Pos = new Vector3 (MainCameraScript.transform.position.x + InitDelta, Water.MinWaterLevel + j, 0);
			GameObject Temp;
			if(AddDynamite)
			{
				Temp = Factory.InstantiateCoin(Pos, Quaternion.identity, 0);
				Temp.transform.parent = TimeItems.transform;
				AddDynamite = false;
			}
			else
			{
				Temp = Factory.InstantiateCoin(Pos, Quaternion.identity, 1);
				Temp.transform.parent = Items.transform;
				AddDynamite = true;
			}
			
			
			Temp.transform.GetChild(0).position += new Vector3(0, 0, -10);
			
			ItemScript ms = Temp.GetComponent<ItemScript>();
			ms.Circle = true;
			
			ms.Start();
			
			if(!bool_Start)
			{
				ms.Frequency = -i_Rand;	
			}
			else
			{
				ms.Frequency = i_Rand;
			}
			
			ms.HeightSine = (Water.MaxWaterLevel - Water.MinWaterLevel) / 2;
			// Spreads the coins evenly around the circle, e.g. Nb = 4 gives phases 0, 90, 180 and
			// 270.
			ms.Angle = 360 * i / Nb;
			ListItems.Add(Temp);
		}
	}
	
	//Move the game objects
	private void MoveItems()
	{
		// The target speed follows how full the skeletal area is, as mapped by GlobalMoveSpeedMin
		// and GlobalMoveSpeedMax.
		float SkeletalHeightPercent = SkeletalScript.ComputeFillingPercent();
		GlobalMoveSpeed = GlobalMoveSpeedMin + (GlobalMoveSpeedMax - GlobalMoveSpeedMin) * SkeletalHeightPercent;
		
		//Check for fast motion, or slow down the global camera velocity
		if(Player.FastMotion)
		{
			// Fast motion accelerates at 1000 units/s² toward CurrentFastSpeed.
			if(CurrentSpeed < CurrentFastSpeed)
			{
				CurrentSpeed += 1000 * Time.deltaTime;
			}
		}
		else
		{
			// Without fast motion, speed rises at 20/s² and falls at 200/s². For example, dropping
			// from 250 to 170 takes 0.4 s, then it snaps to the target and the player's speed
			// state is cleared.
			if(CurrentSpeed < GlobalMoveSpeed)
			{
				CurrentSpeed += 20 * Time.deltaTime;
			}
			else if(CurrentSpeed > GlobalMoveSpeed)
			{
				CurrentSpeed -= 200 * Time.deltaTime;
				if(CurrentSpeed <= GlobalMoveSpeed)
				{
					CurrentSpeed = GlobalMoveSpeed;
					Player.SetSpeedState(false);
				}
			}
		}
		
		for(int i = 0; i < ListItems.Count; ++i)
		{
			ItemScript ms = ListItems[i].GetComponent<ItemScript>();
			
			//Switch detect
			if(ActivateSwitch && ListItems[i].tag == "Malus")
			{
				// A malus inside the halo is replaced in the same list slot by a coin of the same
				// Size, keeping its current speed and SpecialMove. From here on, ms refers to the
				// new coin, so the rest of this iteration handles the coin.
				if(ms.TestDistanceBox(SwitchHalo))
				{
					//Change it to a coin
					GameObject Temp = Factory.InstantiateCoin(ListItems[i].transform.position, Quaternion.identity, ms.Size);
					ms = Temp.GetComponent<ItemScript>();
					
					//Same property of the malus	
					ms.CurrentMoveSpeed = ListItems[i].GetComponent<ItemScript>().CurrentMoveSpeed;
					ms.SpecialMove = ListItems[i].GetComponent<ItemScript>().SpecialMove;
					
					//Destroy malus
					ListItems[i].GetComponent<ItemScript>().DestroyEffect();
					
					//Clean variables
					DestroyItem(ListItems[i]);
					ListItems.RemoveAt(i);
					
					//Insert at the same place
					ms.Start();
					ListItems.Insert(i, Temp);

					//Play sound
					Player.PlaySwitchSound();
				}
			}
			
			//Check Out of bounce
			if(ListItems[i].transform.position.x < (MainCameraScript.transform.position.x - MainCameraScript.WidthScreen * 0.6f) || ms.Explode)
			{
				// Items already flagged Remove skip this block and are handled by the Remove
				// branch below, which disables them without handing them to DestroyItem.
				if(!ms.Remove)
				{				
					if(ListItems[i].tag == "BonusItem")
					{
						Transform BorderOfBonus = ListItems[i].transform.GetChild(0);
						// A bonus leaving the screen with its border child's renderer enabled
						// triggers bubble 2 on the player.
						if(BorderOfBonus.renderer.enabled)
						{
							Player.SetBubble(2);
						}
					}
					
					//Clean variables
					if(ms.Explode)
					{
						// The explosion is placed at a fixed offset from the item and tracked in
						// ListExplosion until its animation index passes 14.
						ListExplosion.Add(SkeletalScript.AddExplosion(ListItems[i].transform.position + new Vector3(-15.9f, 5.54f, 0)));
					}
					
					ms.DestroyEffect();
					DestroyItem(ListItems[i]);
					ListItems.RemoveAt(i);
					
					// Recheck for the same index
					i--;
					continue;
				}
			}
			
			//Start by checking removed items, continue with special trajectory
			if(ms.Remove)
			{
				// In this file, Remove is set after SkeletalScript.AddElement has received the
				// object, so here it is only disabled and dropped from the list.
				ms.DestroyEffect();
				ms.enabled = false;				
				ListItems.RemoveAt(i);
				i--;
			}
			else
			{
				//Get taken items special trajectory
				if(!ms.Taken)
				{
					// Taken items skip trajectory updates. Among the rest, Sine takes precedence
					// over Circle, and Circle over Split.
					if(ms.Sine)
					{
						ms.SinePositionY();
						if(ListItems[i].tag == "Malus")
						{
							ItemMalusScript msm = ListItems[i].GetComponent<ItemMalusScript>();
							
							if(msm.PatternMalus)
							{
								msm.MoveUp();
							}
						}
					}
					else if(ms.Circle)
					{
						ms.CirclePosition();
					}
					else if(ms.Split)
					{
						if(ListItems[i].transform.position.x < RandomXSplit)
						{
							ms.Sine = true;
						}
					}
				}
				
				//Move
				ms.UpdateEffect();
				
				//Move normaly
				if(!ms.SpecialMove  && ms.CurrentMoveSpeed != 0)
				{
					// Ordinary items move at the scroll speed. SpecialMove items, and any item
					// whose own speed is zero, move at their own CurrentMoveSpeed, so a zero-speed
					// item does not move in x.
					ListItems[i].transform.position -= new Vector3(CurrentSpeed * Time.deltaTime, 0, 0);
				}
				else//Move proportionaly to the speed
				{
					ListItems[i].transform.position -= new Vector3(ms.CurrentMoveSpeed * Time.deltaTime, 0, 0);
				}
				
				
				//Move
				if(ms.Triggered)
				{
					// An attracted item that drops below the skeletal element height is added to
					// the skeleton and flagged Remove, and the next frame's pass removes it.
					if(ListItems[i].transform.position.y < SkeletalScript.HeightElements)
					{
						SkeletalScript.AddElement(this.transform.position.x, ListItems[i]);						
						ms.Remove = true;
					}
					ms.MoveAttractedItem();
				}
				
				//Update Explosion
				if(ms.UpdateExplode)
				{
					ms.UpdateExplosion();
				}
				
				//Test distance with the player
				ms.TestDistanceWithPlayer();
			}			
		}
		
		//Move Reverse Items
		for(int i = 0; i < ListReverseItems.Count; ++i)
		{
			// Mirrors the forward loop but moves items right and checks the right edge. Here the
			// bounds check runs even for items already flagged Remove.
			ItemScript ms = ListReverseItems[i].GetComponent<ItemScript>();
			
			
			//Switch detect
			if(ActivateSwitch && ListReverseItems[i].tag == "Malus")
			{
				if(ms.TestDistanceBox(SwitchHalo))
				{
					//Change it to a coin
					GameObject Temp = Factory.InstantiateCoin(ListReverseItems[i].transform.position, Quaternion.identity, ms.Size);
					ms = Temp.GetComponent<ItemScript>();
					
					//Same property of the malus	
					ms.CurrentMoveSpeed = ListReverseItems[i].GetComponent<ItemScript>().CurrentMoveSpeed;
					ms.SpecialMove = ListReverseItems[i].GetComponent<ItemScript>().SpecialMove;
					
					//Destroy malus
					ListReverseItems[i].GetComponent<ItemScript>().DestroyEffect();
					
					//Clean variables
					DestroyItem(ListReverseItems[i]);
					ListReverseItems.RemoveAt(i);
					
					//Insert at the same place
					ms.Start();
					ListReverseItems.Insert(i, Temp);

					//Play sound
					Player.PlaySwitchSound();
				}
			}
			
			//Check Out of bounce or destroy
			if(ListReverseItems[i].transform.position.x > (MainCameraScript.transform.position.x + MainCameraScript.WidthScreen * 0.6f) || ms.Explode)
			{
				//Clean variables
				if(ms.Explode)
				{
					ListExplosion.Add(SkeletalScript.AddExplosion(ListReverseItems[i].transform.position + new Vector3(-15.9f, 5.54f, 0)));
				}
				
				ms.DestroyEffect();
				DestroyItem(ListReverseItems[i]);
				ListReverseItems.RemoveAt(i);
				i--;
			}
			else if(ms.Remove)//Start by checking removed items, continue with special trajectory
			{
				ms.DestroyEffect();
				ms.enabled = false;				
				ListReverseItems.RemoveAt(i);
				i--;
			}
			else
			{
				//Move
				ListReverseItems[i].transform.position += new Vector3(ms.CurrentMoveSpeed * Time.deltaTime, 0, 0);
				ms.UpdateEffect();
				
				//Move
				if(ms.Triggered)
				{
					ms.MoveAttractedItem();
					if(ListReverseItems[i].transform.position.y < SkeletalScript.HeightElements)
					{
						SkeletalScript.AddElement(this.transform.position.x, ListReverseItems[i]);						
						ms.Remove = true;
					}
				}
				
				//Update Explosion
				if(ms.UpdateExplode)
				{
					ms.UpdateExplosion();
				}
				
				//Test distance with the player
				ms.TestDistanceWithPlayer();
			}	
		}
		
		// The skeletal elements move with the first plan's speed, and the left threshold passed is
		// 0.8 screen widths behind the camera.
		SkeletalScript.MoveElements(MainCameraScript.transform.position.x - MainCameraScript.WidthScreen*0.8f, 
		                            MainCameraScript.GetCurrentPlanSpeed(0));
	}
	
	//Magnetism system
	public void IncreaseMagnetismItem()
	{
		// The factory is updated first so IncreaseMagnetismAllItems reads the new RadiusMagnetism
		// for items already on screen.
		Factory.IncreaseMagnetism();
		
		IncreaseMagnetismAllItems();
	}

	//Useful for upgrades on the fly
	private void IncreaseMagnetismAllItems()
	{
		for(int i=0; i<ListItems.Count; ++i)
		{
			// Only untaken items tagged "Item" are upgraded. Objects spawned later are set up
			// through the factory.
			if(ListItems[i].tag == "Item" && !ListItems[i].GetComponent<ItemScript>().Taken)
			{
				ListItems[i].GetComponent<ItemScript>().RadiusCollider = Factory.RadiusMagnetism;
				ListItems[i].GetComponent<ItemScript>().Attract = true;
			}
		}
	}
	
	//Init
	public void DecreaseMagnetismItem()
	{
		// Also turns off the player's shield. Start and Reset both call this to put the magnetism
		// state back to its initial level.
		Factory.DecreaseMagnetism();
		Player.DeactivateShield();
	}
	
	//Use dynamit
	public void UseDynamite()
	{
		// Launched 20 units ahead of the player and moved through ListItems like any other item.
		GameObject Temp = Factory.InstantiateLaunchableDynamite(Player.transform.position + new Vector3(20, 0, 0), Quaternion.identity); 
		Temp.transform.parent = TimeItems.transform;
		Temp.GetComponent<TimeItemScript>().Start();
		ListItems.Add(Temp);
	}
	
	//Activate Fast motion
	public void SetFastMotion(bool Value)
	{
		Player.SetFastMotion(Value);
		// For example, at a CurrentSpeed of 170 the fast target becomes 170 + FastSpeed, and
		// MoveItems accelerates toward it.
		CurrentFastSpeed = CurrentSpeed + Player.FastSpeed;
	}
	
	//Activate bomb
	public void MegaBomb()
	{
		DestroyAllItemsBomb();
		SkeletalScript.ClearScreen();
	}

	//Activate Shield
	public void ActivateProtectShield()
	{
		// Starts the halo growth animation in Update.
		SwitchHalo.active = true;
		ActivateSwitch = true;
		UpScaleSwitch = true;
	}
	
	public void DeactivateProtectShield()
	{
		// Only reverses the animation: Update shrinks the halo and hides it once its x scale
		// reaches zero.
		UpScaleSwitch = false;
	}
	
	public void ImediatlyDeactivateProtectShield()
	{
		UpScaleSwitch = false;
		ActivateSwitch = false;
		SwitchHalo.transform.localScale = Vector3.zero;
		SwitchHalo.active = false;
	}

	private void DestroyAllMalusItems()
	{
		// Only the references are dropped. The laser objects themselves sit in ListItems or
		// ListReverseItems and are destroyed by the tag loops below.
		while(LaserMalus.Count > 0)
		{
			LaserMalus.RemoveAt(0);
		}	
		
		MissileMalus = null;
		
		for(int i = 0; i<ListItems.Count; ++i)
		{
			if(ListItems[i].tag == "Malus")
			{
				ListItems[i].GetComponent<ItemScript>().DestroyEffect();
				DestroyItem(ListItems[i]);
				ListItems.RemoveAt(i);
				i--;
			}
		}
		
		for(int i = 0; i<ListReverseItems.Count; ++i)
		{
			if(ListReverseItems[i].tag == "Malus")
			{
				ListReverseItems[i].GetComponent<ItemScript>().DestroyEffect();
				DestroyItem(ListReverseItems[i]);
				ListReverseItems.RemoveAt(i);
				i--;
			}
		}
	}
	
	public void DestroyAllItemsBomb()
	{
		while(LaserMalus.Count > 0)
		{
			LaserMalus.RemoveAt(0);
		}
		
		// Items are only flagged to explode. MoveItems then removes them next frame, spawning
		// explosions. In ListItems only objects with an ItemMalusScript are flagged, while every
		// reverse item is.
		for(int i=0; i<ListItems.Count; ++i)
		{
			ItemMalusScript MalusScript = ListItems[i].GetComponent<ItemMalusScript>();
			if(MalusScript != null)
				MalusScript.SetExplode();
		}
		
		for(int i=0; i<ListReverseItems.Count; ++i)
		{
			ListReverseItems[i].GetComponent<ItemScript>().SetExplode();
		}
		
		Player.DeactivateBubble(0);

		m_bWaitingForPatternEnd = false;
	}
	
	public void DestroyAllItems()
	{
		while(LaserMalus.Count > 0)
		{
			LaserMalus.RemoveAt(0);
		}
		
		MissileMalus = null;
		
		// Each item's effect is destroyed and the object handed to DestroyItem before removal,
		// emptying both lists.
		while(ListItems.Count > 0)
		{
			ListItems[0].GetComponent<ItemScript>().DestroyEffect();
			DestroyItem(ListItems[0]);			
			ListItems.RemoveAt(0);
		}
		
		while(ListReverseItems.Count > 0)
		{
			ListReverseItems[0].GetComponent<ItemScript>().DestroyEffect();
			DestroyItem(ListReverseItems[0]);
			ListReverseItems.RemoveAt(0);
		}
		
		Player.DeactivateBubble(0);

		m_bWaitingForPatternEnd = false;
	}

	private void StopOnDeath()
	{

		ImediatlyDeactivateProtectShield();
	}

	//Game Over!!!!!
	public void SetGameOver()
	{
		StopOnDeath();
	}
	
	//Clean Update
	public void Reset()
	{
		// Clears the spawn timers and distance counters, removes every item, restores the speeds,
		// then resets level and pattern state before the skeletal and bonus managers.
		m_fCurrentDistanceFromLastSequence = 0;

		m_fRemainingTimeBonusItem = BonusItemStartTime;
		m_fRemainingTimeLifeItem = LifeItemStartTime;

		m_bWaitingForPatternEnd = false;
		
		DistanceOfLastPatternLevel = 0f;
				
		//Clean all var concern items
		NbSineItem = 0;
		ImediatlyDeactivateProtectShield();
		DestroyAllItems();
		
		GlobalMoveSpeed = InitMoveSpeed;
		CurrentSpeed = InitMoveSpeed;
		
		DistanceBetweenPatternInScreenPercent = InitTimeToAddPattern;
		DistanceBetweenPatternInScreenPercent = InitTimeSpecialPattern;
		
		NbPattern = 0;
		LevelPattern = 0;
		IndexDifficultyPattern = 0;
		CurrentPattern = 0;
		IndexPattern = new int[3];
		DeltaTimeAccumulatedSequence = 0;
		// The raw fraction is used again here, so the first slot after a reset fires almost at
		// once.
		CurrentDistanceBetweenSequence = DistanceBetweenPatternInScreenPercent;
		TransitionMalusItems = false;
		
		SkeletalScript.Reset();
		
		BonusManager.Reset();
		BonusManager.ReActivateButtons();
		
		// Picks malus then coin patterns at level 0, leaving CurrentPattern on a coin pattern for
		// the restarted coin phase.
		InitPatternChoice();
		
		DecreaseMagnetismItem();
	}
	
	private Material CreateMaterial(string PathFolder, Shader ShaderType)
	{
		Material rMat = new Material(ShaderType);
		// The texture is loaded from a Resources path, and the returned material uses the given
		// shader.
		rMat.mainTexture = (Texture2D) Resources.Load(PathFolder, typeof(Texture2D));
		return rMat;
	}
	
	private void ChooseNewPattern(List<List<GameObject>>[] ListPattern) 
	{
		// The tier is re-read from LevelPattern on every choice, so a level-up changes difficulty
		// at the next pick. With an empty tier, Random.Range(0, 0) returns 0 and AddItems' size
		// guard skips spawning.
		IndexDifficultyPattern = LevelManager.GetIndexDifficultyPattern( LevelPattern );
		CurrentPattern = Random.Range(0, ListPattern[ IndexDifficultyPattern ].Count);
	}
	
	public void Continue()
	{
		SkeletalScript.Continue();
		Player.Continue();
	}
	
	private void DestroyItem(GameObject Item)
	{
		// Each tag is handed to its own factory destroy method. Objects with any other tag are
		// destroyed directly.
		if(Item.tag == "Item")
		{
			Factory.DestroyCoin(Item);
		}
		else if(Item.tag == "Malus")
		{
			Factory.DestroyMalus(Item);
		}
		else if(Item.tag == "Time")
		{
			Factory.DestroyLaunchableDynamite(Item);
		}
		else if(Item.tag == "BonusItem")
		{
			Factory.DestroyBonus(Item);
		}
		else if(Item.tag == "LifeItem")
		{
			Factory.DestroyLife(Item);
		}
		else
		{
			Destroy(Item);
		}
	}

	private void LoadPatterns( string a_rPath, List< List< GameObject > > a_rLoadedPatterns )
	{
		// Every GameObject under the path becomes one pattern made of its direct children in
		// hierarchy order. The children are used only as templates for tag and position.
		Object[] rObjs = Resources.LoadAll(a_rPath, typeof(GameObject));
		for( int i = 0; i < rObjs.Length; i++ )
		{
			List< GameObject > rObjList = new List< GameObject >();
			for( int j = 0; j < ( rObjs[i] as GameObject ).transform.GetChildCount(); j++ )
			{
				rObjList.Add( ( rObjs[i] as GameObject ).transform.GetChild(j).gameObject);
			}
			a_rLoadedPatterns.Add( rObjList );
		}
	}
	
	private void InitPattern() 
	{
		ListCoinsPattern = new List<List<GameObject>>[]{ 
														 new List<List<GameObject>>(), 
														 new List<List<GameObject>>(), 
														 new List<List<GameObject>>() };

		ListMalusPattern = new List<List<GameObject>>[]{ 
														 new List<List<GameObject>>(), 
														 new List<List<GameObject>>(), 
														 new List<List<GameObject>>() };
		
		// Index 0, 1 and 2 of each array hold easy, medium and hard, so GetIndexDifficultyPattern
		// has to return 0 to 2.
		LoadPatterns( "Prefabs/Patterns/Pattern Coins/Easy",   ListCoinsPattern[ 0 ] );
		LoadPatterns( "Prefabs/Patterns/Pattern Coins/Medium", ListCoinsPattern[ 1 ] );
		LoadPatterns( "Prefabs/Patterns/Pattern Coins/Hard",   ListCoinsPattern[ 2 ] );
		LoadPatterns( "Prefabs/Patterns/Pattern Malus/Easy",   ListMalusPattern[ 0 ] );
		LoadPatterns( "Prefabs/Patterns/Pattern Malus/Medium", ListMalusPattern[ 1 ] );
		LoadPatterns( "Prefabs/Patterns/Pattern Malus/Hard",   ListMalusPattern[ 2 ] );
	}
}
