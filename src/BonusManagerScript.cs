/*
 * Runs the five power-up buttons of the in-game HUD and the continue heart shown at game over.
 * InitBonusManager builds one Bonus record per power-up, instantiates its button and reload timer,
 * and reads ammo, cooldown and duration from VirtualStore; it must run before any other method
 * here. A tap reaches ActivateButton, which spends ammo and starts three clocks that UpdateBonus
 * advances by Time.deltaTime on each call. List indices tie together ListBonus, BonusPrefab, the
 * table rows and the switch cases in BeforeActivateBonus, ActivateBonus and InvertBonus, so their
 * order must stay matched. Game over hides the buttons and shows the heart; Continue spends a
 * continue and Reset returns every bonus to idle.
 */
using System.Collections.Generic;
using UnityEngine;

public class BonusManagerScript : MonoBehaviour
{
	/// <summary>
	/// These values are not list indices (Bomb is 0 here but index 3 in ListBonus), so the enum
	/// overloads of ActivateButton and AddBonus translate them explicitly; Count is not mapped.
	/// </summary>
	public enum EBonusType
	{
		Bomb,
		Magnet,
		Speed,
		Switch,
		Dynamite,
		Count
	}

	/// <summary>
	/// Holds one power-up's settings and runtime state. After a press three phases run side by side
	/// in UpdateBonus: the delay before the effect (BeforeActive), the effect itself (Active), and
	/// the cooldown until the next press (Usable false).
	/// </summary>
	public class Bonus
	{
		public string Name;

		public float DeltaTimeAccumulatedBeforeActivation;

		public float TimeBeforeActive;

		public bool BeforeActive;

		public float Duration;

		public int NbAmmo;

		public GameObject Button;

		public GameObject ButtonTimer;

		public Vector3 ButtonPosition;

		public bool Active;

		public float DeltaTimeAccumulatedActivation;

		public bool Usable;

		/// <summary>
		/// Total seconds from press until Usable returns. InitBonusManager and OnStoreClose set it
		/// to cooldown plus Duration, so the cooldown proper starts when the effect ends.
		/// </summary>
		public float TimeToUse;

		public float DeltaTimeAccumulatedUse;

		public int UpgradeDuration;

		public string SoundFilename;

		public bool SoundLoop;

		/// <summary>
		/// When set, the sound volume ramps in over 2 seconds while Active and ramps out after the
		/// effect ends, instead of being stopped outright.
		/// </summary>
		public bool Fade;

		/// <summary>
		/// Returns the bonus to idle and ready, hiding the timer's first child renderer and
		/// stopping its animation. Ammo, button and durations are left unchanged. Needs
		/// ButtonTimer, so it is only valid after InitBonusManager.
		/// </summary>
		public void Retry()
		{
			DeltaTimeAccumulatedBeforeActivation = 0.0f;
			BeforeActive = false;
			Active = false;
			Usable = true;
			DeltaTimeAccumulatedUse = 0.0f;
			ButtonTimer.transform.GetChild(0).renderer.enabled = false;
			ButtonTimer.GetComponent<AnimPlayerScript>().enabled = false;
		}
	}

	private GameObject MainCamera;

	private PlayerScript Player;

	public ItemManagerScript ItemManager;

	private HUDManager HUD;

	public List<Transform> BonusPrefab;

	public Transform BonusTimerPrefab;

	public float TimeHover = 0.05f;

	/// <summary>
	/// One flag per list index, set once the reload animation has started for the current cooldown
	/// so UpdateBonus does not restart it on every call; sized for five bonuses.
	/// </summary>
	public bool[] m_bStartCooldowns = new bool[5];

	public GameObject HeartPrefab;

	public GameObject HeartGameObject;

	public AudioClip FlushSound;

	/// <summary>
	/// Effect duration in seconds. Rows follow list index for the three timed bonuses (Switch,
	/// Magnetism, Speed); columns follow the level VirtualStore returns for Name + "Power", which
	/// must be 0 to 3.
	/// </summary>
	public float[,] ArrayDurations = new float[3, 4]
	{
		{ 4.0f, 5.0f, 6.0f, 7.0f },
		{ 6.5f, 8.0f, 10.0f, 12.0f },
		{ 2.0f, 3.0f, 4.0f, 5.0f }
	};

	/// <summary>
	/// Cooldown in seconds. Rows follow list index for all five bonuses; columns follow the level
	/// for Name + "CoolDown", 0 to 3. Example: Magnetism at level 2 gives 9.
	/// </summary>
	public float[,] ArrayCoolDown = new float[5, 4]
	{
		{ 22.0f, 19.0f, 16.0f, 14.0f },
		{ 15.0f, 12.0f, 9.0f, 7.0f },
		{ 20.0f, 17.0f, 15.0f, 13.0f },
		{ 20.0f, 16.0f, 12.0f, 8.0f },
		{ 9.0f, 5.0f, 2.0f, 1.0f }
	};

	public List<Bonus> ListBonus;
	private bool GameOver;
	private bool Restart;

	/// <summary>
	/// Brings every bonus back to idle, clears the cooldown flags and hides the heart. It does not
	/// re-show buttons hidden by SetGameOver; ReActivateButtons does that. It uses HeartGameObject
	/// and HUD, so InitBonusManager must have run.
	/// </summary>
	public void Reset()
	{
		for (int i = 0; i < ListBonus.Count; ++i)
		{
			ListBonus[i].Retry();
		}
		
		for (int i = 0; i < ListBonus.Count; i++)
		{
			m_bStartCooldowns[i] = false;			
		}

		DisplayContinueItem(false);
		
		GameOver = false;
		Restart = false;
		HUD.GameOver = false;
	}

	/// <summary>
	/// The store events are static, so OnDestroy removes these handlers again; otherwise the events
	/// would still call a destroyed component.
	/// </summary>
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
	
	

	/// <summary>
	/// Sets up references and the five bonuses. It must run once before any other method here,
	/// because ListBonus, Player, HUD and HeartGameObject are null until then.
	/// </summary>
	public void InitBonusManager()
	{
		Player = GetComponent<PlayerScript>();
		ItemManager = GetComponent<ItemManagerScript>();
		HUD = (HUDManager) GetComponentInChildren(typeof(HUDManager));
		MainCamera = Camera.main.gameObject;

		ListBonus = new List<Bonus>(new Bonus[]
		{
			new Bonus
			{
				// The order of this list fixes each bonus's index, which must match BonusPrefab,
				// the rows of both tables and the switch cases below. Duration and TimeToUse given
				// here are overwritten in the loop from the tables.
				Name = "Switch",
				Duration = 8.0f,
				ButtonPosition = new Vector3(6f, -61f, 30f),
				Usable = true,
				TimeToUse = 2f,
				SoundFilename = "Sounds/Bonus/RayonDeDieu",
				SoundLoop = true,
				Fade = true
			},

			new Bonus
			{
				Name = "Magnetism",
				TimeBeforeActive = 0.28f,
				Duration = 5.0f,
				ButtonPosition = new Vector3(-22f, -61f, 30f),
				Usable = true,
				TimeToUse = 2f,
				SoundFilename = "Sounds/Bonus/Magnetisme",
				SoundLoop = true
			},

			
		    new Bonus
			{
				Name = "Speed",
				TimeBeforeActive = 0.66f,
				Duration = 3.0f,
				ButtonPosition = new Vector3(34f, -61f, 30f),
				Usable = true,
				TimeToUse = 2f,
				SoundFilename = "Sounds/Bonus/Boost"
			},
			
			new Bonus
			{
				Name = "Bomb",
				ButtonPosition = new Vector3(62, -61, 30f),
				Usable = true,
				SoundFilename = "Sounds/Bonus/Bombe"
			},
			
			new Bonus
			{
				Name = "Dynamite",
				ButtonPosition = new Vector3(-50, -61, 30f),
				Usable = true,
				TimeToUse = 0.5f
			}


		});

		for (int i = 0; i < ListBonus.Count; ++i)
		{
			// Bonus reference
			Bonus bBonusCurrent = ListBonus[i];

			// Ammo start value
			int iNumberAmmo = VirtualStore.GetItemQuantity(ListBonus[i].Name);

			// Create button
			GameObject Button = Instantiate(BonusPrefab[i].gameObject, Vector3.zero, Quaternion.identity) as GameObject;
			// Buttons hang under the camera child "DisplaceByAdHud" and are registered with
			// OpenCloseStore, so that component can toggle them with the store.
			Button.transform.parent = MainCamera.transform.Find("DisplaceByAdHud");; 
			Button.transform.localPosition = ListBonus[i].ButtonPosition;
			MainCamera.GetComponent<OpenCloseStore>().m_rObjectToActivates.Add(Button);
			BonusScript BonusScript = Button.GetComponent<BonusScript>();
			if (BonusScript == null){
				BonusScript = Button.AddComponent<BonusScript>();
			}
			// The button's BonusScript sends this index back through ActivateButton on each tap.
			BonusScript.IndexBonus = i;
			BonusScript.BonusManager = this;

			// Sound
			if (ListBonus[i].SoundFilename != null)
			{
				AudioSource audioSource = Button.GetComponent<AudioSource>();
				audioSource.clip = Resources.Load(ListBonus[i].SoundFilename, typeof(AudioClip)) as AudioClip;
				audioSource.loop = ListBonus[i].SoundLoop;
				// A fading sound starts silent; UpdateBonus raises the volume while the effect
				// runs.
				if (ListBonus[i].Fade)
					audioSource.volume = 0f;
			}

			// Cooldown
			bBonusCurrent.Usable = true;
			// The second index is the upgrade level VirtualStore reports for this bonus. A value
			// outside 0 to 3 throws IndexOutOfRangeException.
			float fCurrentCoolDown = ArrayCoolDown[i, VirtualStore.GetCurrentSequenceIndex(ListBonus[i].Name + "CoolDown")];
			bBonusCurrent.TimeToUse = fCurrentCoolDown;

			// Duration power
			if (i < 3)
			{
				// Only the first three bonuses have a timed effect. Bomb and Dynamite get Duration
				// 0, so their cooldown starts right after the press.
				float fCurrentDuration = ArrayDurations[i, VirtualStore.GetCurrentSequenceIndex(ListBonus[i].Name + "Power")];
				bBonusCurrent.Duration = fCurrentDuration;
			}
			else
			{
				bBonusCurrent.Duration = 0f;
			}
	
			// Example: Switch at level 0 gives a cooldown of 22 plus a duration of 4, so TimeToUse
			// is 26.
			bBonusCurrent.TimeToUse += bBonusCurrent.Duration;
			
			// Reload animation
			GameObject ButtonTimer = Instantiate(BonusTimerPrefab.gameObject, Vector3.zero, Quaternion.identity) as GameObject;
			ButtonTimer.transform.parent = Button.transform.GetChild(0); //Timers/Normal/Fleche
			ButtonTimer.transform.localPosition = Vector3.zero;
			// framesPerSecond is 60 divided by the cooldown without the duration. For Switch at
			// level 0 that is 60/22, about 2.7. A zero cooldown would divide by zero, so 0 is set
			// instead.
			if (ListBonus[i].TimeToUse - bBonusCurrent.Duration != 0){
				ButtonTimer.GetComponent<AnimPlayerScript>().framesPerSecond = 60f/(ListBonus[i].TimeToUse-bBonusCurrent.Duration);
			}
			else{
				ButtonTimer.GetComponent<AnimPlayerScript>().framesPerSecond = 0f;
			}
			// The reload indicator stays hidden until the first press.
			ButtonTimer.transform.GetChild(0).renderer.enabled = false;
			
			// Text engine
			Button.GetComponentInChildren<TextMesh>().text = iNumberAmmo.ToString();

			bBonusCurrent.NbAmmo = iNumberAmmo;
			bBonusCurrent.Button = Button;
			bBonusCurrent.ButtonTimer = ButtonTimer;
		}
		
		// Display continue
		HeartGameObject = Instantiate(HeartPrefab, new Vector3(26.94f, -15.8f, -50f), Quaternion.identity) as GameObject;
		HeartGameObject.transform.parent = MainCamera.transform;
		DisplayContinueItem(false);
		HeartGameObject.GetComponent<BonusScript>().BonusManager = this;
	}
	
	

	/// <summary>
	/// Starts a bonus without checking or spending ammo and without showing the reload indicator at
	/// press, unlike ActivateButton; the EBonusType overload uses it. An index past the list is
	/// treated as the continue heart.
	/// </summary>
	public void TryActivateBonus(int Index)
	{
		if (Index < ListBonus.Count)
		{
			if (!ListBonus[Index].BeforeActive && !ListBonus[Index].Active && ListBonus[Index].Usable)
			{
				Bonus BonusCurrent = ListBonus[Index];
				
				BeforeActivateBonus(Index);
				BonusCurrent.BeforeActive = true;
				BonusCurrent.DeltaTimeAccumulatedBeforeActivation = 0;
				BonusCurrent.Usable = false;
				BonusCurrent.DeltaTimeAccumulatedUse = 0f;
				
				ListBonus[Index] = BonusCurrent;
			}
		}
		else
		{
			if (!Restart)
				Continue();
		}
	}

	/// <summary>
	/// VirtualStore.AddItem returns the new stored count, which becomes both NbAmmo and the button
	/// label.
	/// </summary>
	public void AddBonus(int Index)
	{
		if (Index < ListBonus.Count)
		{
			Bonus BonusCurrent = ListBonus[Index];

			// Add 1 to all counters (Save and HUD) 
			BonusCurrent.NbAmmo = VirtualStore.AddItem(BonusCurrent.Name);
			BonusCurrent.Button.GetComponentInChildren<TextMesh>().text = BonusCurrent.NbAmmo.ToString();
		}
	}
	
	/// <summary>
	/// Handles a tap on a bonus button. It needs ammo, no game over, and a bonus that is neither
	/// pending, running nor cooling down. An index past the list requests a continue instead,
	/// unless one is under way.
	/// </summary>
	public void ActivateButton(int Index)
	{
		if (Index < ListBonus.Count)
		{
			if (Player.IsGameOver) {
				return;
			}
			
			if (ListBonus[Index].NbAmmo > 0 && !ListBonus[Index].BeforeActive && !ListBonus[Index].Active && ListBonus[Index].Usable)
			{
				Bonus BonusCurrent = ListBonus[Index];

				// The visual change happens at press time; the effect itself waits for
				// TimeBeforeActive in UpdateBonus.
				BeforeActivateBonus(Index);

				// Decrease by 1 to all counters (Save and HUD)
				BonusCurrent.NbAmmo = VirtualStore.UseItem(BonusCurrent.Name);
				BonusCurrent.Button.GetComponentInChildren<TextMesh>().text = BonusCurrent.NbAmmo.ToString();

				BonusCurrent.BeforeActive = true;
				BonusCurrent.DeltaTimeAccumulatedBeforeActivation = 0;
				BonusCurrent.Usable = false;
				BonusCurrent.DeltaTimeAccumulatedUse = 0f;
				
				ListBonus[Index] = BonusCurrent;
				
				// Reload animation
				ListBonus[Index].ButtonTimer.GetComponent<AnimPlayerScript>().SetAtLastFrame();
				ListBonus[Index].ButtonTimer.transform.GetChild(0).renderer.enabled = true;
			}
		}
		else
		{
			if (!Restart)
				Continue();
		}
	}
	
	/// <summary>
	/// The three blocks run in order within one call, so a bonus that turns Active in the first
	/// block is also checked by the second. Each check comes before its increment, so with
	/// TimeBeforeActive 0 the effect fires on the second call, not the first.
	/// </summary>
	public void UpdateBonus()
	{
		for (int i = 0; i < ListBonus.Count; ++i)
		{
			if (ListBonus[i].BeforeActive)
			{
				Bonus BonusCurrent = ListBonus[i];
			    if (BonusCurrent.DeltaTimeAccumulatedBeforeActivation > BonusCurrent.TimeBeforeActive)
			    {
			    	ActivateBonus(i);
					if (BonusCurrent.SoundFilename != null)
						BonusCurrent.Button.GetComponent<AudioSource>().Play();
			    	
			    	BonusCurrent.BeforeActive = false;
			    	BonusCurrent.Active = true;
					BonusCurrent.DeltaTimeAccumulatedActivation = 0;
			    }
			    else
			    {
			    	BonusCurrent.DeltaTimeAccumulatedBeforeActivation += Time.deltaTime;
			    }
				
				ListBonus[i] = BonusCurrent;
			}

			if (ListBonus[i].Active)
			{
				Bonus BonusCurrent = ListBonus[i];
			    // Bomb and Dynamite have Duration 0, so they turn inactive on the call after
			    // activation; InvertBonus has no case for them.
			    if (BonusCurrent.DeltaTimeAccumulatedActivation > BonusCurrent.Duration)
			    {
			    	InvertBonus(i);
			    	
			    	BonusCurrent.Active = false;
			    	
			    	// Looping sounds without fade stop here. Fading ones are faded out by the
			    	// cooldown block below.
			    	if (BonusCurrent.SoundLoop && !BonusCurrent.Fade)
			    		BonusCurrent.Button.GetComponent<AudioSource>().Stop();            
			    }
			    else
			    {
			    	if (BonusCurrent.Fade)
			    	{
			       		// Volume is the elapsed effect time divided by 2, so it reaches full after
			       		// 2 seconds and is then held at 1.
			       		if (BonusCurrent.Button.GetComponent<AudioSource>().volume < 1f)
			       			BonusCurrent.Button.GetComponent<AudioSource>().volume = BonusCurrent.DeltaTimeAccumulatedActivation/2.0f;
						else
							BonusCurrent.Button.GetComponent<AudioSource>().volume = 1f;
			    	}
			    	
			    	BonusCurrent.DeltaTimeAccumulatedActivation += Time.deltaTime;
			    }
			}
			
			if (!ListBonus[i].Usable)
			{
				Bonus BonusCurrent = ListBonus[i];
				
			    // Usable returns only after TimeToUse, counted from the press, not from the end of
			    // the effect.
			    if (BonusCurrent.DeltaTimeAccumulatedUse > BonusCurrent.TimeToUse)
			    {
					BonusCurrent.Usable = true;
					ListBonus[i].ButtonTimer.GetComponent<AnimPlayerScript>().enabled = false;
					ListBonus[i].ButtonTimer.transform.GetChild(0).renderer.enabled = false;
					
					m_bStartCooldowns[i] = false;
			    }
			    else
			    {
					if (BonusCurrent.Fade && !BonusCurrent.Active)
			    	{
						// The fade-out mirrors the fade-in. With Duration 4, five seconds after
						// the press the volume is 1 - (5 - 4)/2 = 0.5. Once it is at or below 0
						// the sound is stopped.
						if (BonusCurrent.Button.GetComponent<AudioSource>().volume > 0f)
			       			BonusCurrent.Button.GetComponent<AudioSource>().volume = 1f - (BonusCurrent.DeltaTimeAccumulatedUse - BonusCurrent.Duration)/2.0f;
						else
						{
							BonusCurrent.Button.GetComponent<AudioSource>().volume = 0f;
							BonusCurrent.Button.GetComponent<AudioSource>().Stop();
						}
			    	}
			        // Once the effect time has passed, the reload animation starts once from the
			        // beginning. The flag keeps it from restarting on later calls until the bonus
			        // is usable again.
			        if (BonusCurrent.DeltaTimeAccumulatedUse > BonusCurrent.Duration && !m_bStartCooldowns[i])
			        {
						m_bStartCooldowns[i] = true;
						ListBonus[i].ButtonTimer.GetComponent<AnimPlayerScript>().enabled = true;
						ListBonus[i].ButtonTimer.GetComponent<AnimPlayerScript>().ReInitAnim();
						ListBonus[i].ButtonTimer.transform.GetChild(0).renderer.enabled = true;
			        }
	
			        BonusCurrent.DeltaTimeAccumulatedUse += Time.deltaTime;
			    }
			}
		}
	}

	/// <summary>
	/// Applies immediate per-index reactions at press time. Index 4 (Dynamite) has no case, so it
	/// has no pre-activation step.
	/// </summary>
	public void BeforeActivateBonus(int Index)
	{
		switch (Index)
		{
		    case 0:
				Player.SetSwitchTexture();
		        break;
		    case 1:
				ItemManager.IncreaseMagnetismItem();
				Player.SetMagnetTexture();
		        break;
		    case 2:
				Player.SetSpeedTexture();
				Player.SetSpeedState(true);
		        break;
			case 3:
				Player.SetBombTexture();
		        break;
		}
	}
	
	/// <summary>
	/// Applies each effect after its delay, one case per list index.
	/// </summary>
	public void ActivateBonus(int Index)
	{
		switch (Index)
		{
		    case 0:
				ItemManager.ActivateProtectShield();
		        break;
		    case 1:
				Player.SetMagneticShieldTexture(45.0F);
		        break;
		    case 2:
				ItemManager.SetFastMotion(true);
		        break;
			case 3:
				ItemManager.MegaBomb();
		        break;
			case 4:
				ItemManager.UseDynamite();
				break;
		}
	}

    /// <summary>
    /// Maps enum values to list indices and routes through TryActivateBonus, so these activations
    /// skip the ammo check.
    /// </summary>
    public void ActivateButton(EBonusType a_eBonusType)
    {
        switch (a_eBonusType)
        {
            case EBonusType.Bomb:
                TryActivateBonus(3);
		        break;
            case EBonusType.Magnet:
                TryActivateBonus(1);
                break;
            case EBonusType.Speed:
                TryActivateBonus(2);
                break;
            case EBonusType.Switch:
                TryActivateBonus(0);
                break;
			case EBonusType.Dynamite:
				TryActivateBonus(4);
				break;
        }
    }
    
    public void AddBonus(EBonusType a_eBonusType)
    {
        switch (a_eBonusType)
        {
            case EBonusType.Bomb:
                AddBonus(3);
                break;
            case EBonusType.Magnet:
                AddBonus(1);
                break;
            case EBonusType.Speed:
                AddBonus(2);
                break;
            case EBonusType.Switch:
                AddBonus(0);
                break;
			case EBonusType.Dynamite:
				AddBonus(4);
				break;
        }
    }
	
	/// <summary>
	/// Undoes the timed effects when their duration ends; only indices 0 to 2 have one.
	/// </summary>
	public void InvertBonus(int Index)
	{
		switch (Index)
		{
		    case 0:
				ItemManager.DeactivateProtectShield();
		        break;
		    case 1:
				ItemManager.DecreaseMagnetismItem();
		        break;
		    case 2:
				ItemManager.SetFastMotion(false);
		        break;
		}
	}

	/// <summary>
	/// Hides all bonus buttons and timers and shows the heart with the current continue count.
	/// OnStoreClose calls it again while GameOver is set, so it must stay repeatable.
	/// </summary>
	public void SetGameOver()
	{
		// Remove Bonus
		for (int i = 0; i < ListBonus.Count; ++i)
		{
			ListBonus[i].Button.SetActiveRecursively(false);
		    ListBonus[i].ButtonTimer.SetActiveRecursively(false);
		}
		
		// Add
		InitializeContinueItem();
		
		GameOver = true;

		HUD.SetGameOver();
	}

	private void InitializeContinueItem()
	{
		// Get count
		int iNumberAmmo = VirtualStore.GetItemQuantity("Continue");

		// Setup text
		DisplayContinueItem(true);

		BonusScript oBonusScript = HeartGameObject.GetComponent<BonusScript>();

		oBonusScript.GetComponentInChildren<TextMesh>().text = iNumberAmmo.ToString();

		// Check to block input
		if (iNumberAmmo > 0) {
			// With no continues left, the heart ignores taps.
			oBonusScript.touchDeactivated = false;
		} else {
			oBonusScript.touchDeactivated = true;
		}
	}

	private void DisplayContinueItem(bool Display)
	{
		HeartGameObject.SetActiveRecursively(Display);
	}
	
	/// <summary>
	/// Undoes the hiding done by SetGameOver; Reset does not do this itself.
	/// </summary>
	public void ReActivateButtons(){
		for (int i = 0; i < ListBonus.Count; ++i){
			ListBonus[i].ButtonTimer.SetActiveRecursively(true);
		    ListBonus[i].Button.SetActiveRecursively(true);
		}	
	}

	/// <summary>
	/// Spends one continue, shows the new count and resets every bonus. Restart is set first and
	/// Reset clears it again, so it stays true only until Reset runs below.
	/// </summary>
	public void Continue()
	{
		Restart = true;

		int iNumberAmmo = VirtualStore.UseItem("Continue");
		HeartGameObject.GetComponentInChildren<TextMesh>().text = iNumberAmmo.ToString();
		
		Player.PlaySound(FlushSound, false);

		ItemManager.Continue();
		Reset();

		HUD.Continue();
	}
	
	void OnStoreOpen()
	{
		// Hides the heart while the store is open.
		HeartGameObject.active = false;
	}
	
	/// <summary>
	/// Rereads ammo, cooldown and duration from VirtualStore, using the same formulas as
	/// InitBonusManager, so counts and levels follow any change made in the store. Running timers
	/// are kept.
	/// </summary>
	void OnStoreClose()
	{
		for (int i = 0; i < ListBonus.Count; ++i)
		{
			// Bonus reference
			Bonus BonusCurrent = ListBonus[i];

			// Ammo start value
			int iNumberAmmo = VirtualStore.GetItemQuantity(ListBonus[i].Name);
			BonusCurrent.NbAmmo = iNumberAmmo;
			BonusCurrent.Button.GetComponentInChildren<TextMesh>().text = iNumberAmmo.ToString();
				
			// Cooldown
			float fCurrentCoolDown = ArrayCoolDown[i, VirtualStore.GetCurrentSequenceIndex(ListBonus[i].Name + "CoolDown")];
			BonusCurrent.TimeToUse = fCurrentCoolDown;

			// Duration
			if (i < 3)
			{
				float fCurrentDuration = ArrayDurations[i, VirtualStore.GetCurrentSequenceIndex(ListBonus[i].Name + "Power")];
				BonusCurrent.Duration = fCurrentDuration;
			}
			else
			{
				BonusCurrent.Duration = 0f;
			}
	
			BonusCurrent.TimeToUse += BonusCurrent.Duration;
			
			// Reload animation
			if (ListBonus[i].TimeToUse - BonusCurrent.Duration != 0){
				ListBonus[i].ButtonTimer.GetComponent<AnimPlayerScript>().framesPerSecond = 60f/(ListBonus[i].TimeToUse-BonusCurrent.Duration);
			}
			else{
				ListBonus[i].ButtonTimer.GetComponent<AnimPlayerScript>().framesPerSecond =0f;
			}
		}
		
		
		// Reapplying game over hides the buttons again and refreshes the heart's count and touch
		// state.
		if(GameOver)
			SetGameOver();
	}
}
