/*
 * Builds and runs the in-game HUD. At Start it creates the store button, the pause button, a
 * four-button pause menu with a backdrop layer, and two game-over buttons, all parented to the
 * main camera, with most of them hidden. Button scripts get a reference back to this manager and
 * report presses through ActivateButton, whose index picks pause, store, level load, retry or
 * resume. Pausing goes through gkTime under the name "HUDManager", and UpdateView derives each
 * object's visibility from that pause state and the GameOver flag. SetGameOver, Continue and the
 * store's close event all act on the objects that Start creates.
 */
using UnityEngine;

public class HUDManager : MonoBehaviour
{
	//External reference
	GameObject MainCamera;
	WaterLevel Water;
	BonusManagerScript BonusManager;
	
	//Buttons
	public GameObject StoreButtonPrefab;
	GameObject StoreButtonGameObject;
	
	public GameObject PauseButtonPrefab;
	GameObject PauseButtonGameObject;
	public GameObject ResumePauseButtonPrefab;
	GameObject ResumePauseButtonGameObject;
	public GameObject RetryPauseButtonPrefab;
	GameObject RetryPauseButtonGameObject;
	public GameObject BackPauseButtonPrefab;
	GameObject BackPauseButtonGameObject;
	
	public GameObject RetryGameOverButtonPrefab;
	GameObject RetryGameOverButtonGameObject;
	public GameObject BackGameOverButtonPrefab;
	GameObject BackGameOverButtonGameObject;
	
	public GameObject LayerPausePrefab;
	GameObject LayerPauseGameObject;
	
	public GameObject StorePauseButtonPrefab;
	GameObject StorePauseButtonGameObject;
	
	/// <summary>
	/// Vertical gap between the stacked pause-menu buttons. With the centre Y below, Start places
	/// them at Y 44.25, 28.25, 12.25 and -3.75.
	/// </summary>
	private float m_fSpaceBetweenPauseButton = 16.0f;
	private float m_fPauseMenuCenterY = 20.25f;
	/// <summary>
	/// Shared Z position for every pause-menu button.
	/// </summary>
	private float m_fPauseButtonDepthOffset = -95.0f;
	
	/// <summary>
	/// Set by SetGameOver and cleared only by the retry case (index 3). UpdateView chooses its
	/// branch from this flag.
	/// </summary>
	public bool GameOver = false;
	
	/// <summary>
	/// Taken from the CameraPersistenteReferences component on the main camera. Shown only on game
	/// over or alongside this manager's pause menu.
	/// </summary>
	private GameObject m_rGameCenterButton;
	private GameObject m_rGiftizButton;
	
	void Awake()
	{
		// Lets a closing store reopen the pause menu. OnDestroy removes the handler so the static
		// event stops calling a destroyed manager.
		VirtualStoreManager.onClose += OnStoreClose;
	}

	void OnDestroy()
	{
		VirtualStoreManager.onClose -= OnStoreClose;
	}
	
	// Start
	public void Start()
	{
		gkInputTouch inputTouch = GetComponent<gkInputTouch>();

		MainCamera = Camera.main.gameObject;
		Water = GetComponent<WaterLevel>();
		BonusManager = GetComponent<BonusManagerScript>();
		m_rGameCenterButton = ((CameraPersistenteReferences)MainCamera.GetComponent(typeof(CameraPersistenteReferences))).gameCenterButton;
		m_rGiftizButton = ((CameraPersistenteReferences)MainCamera.GetComponent(typeof(CameraPersistenteReferences))).giftizButton;
		
		StoreButtonGameObject = Instantiate(StoreButtonPrefab, Vector3.zero, Quaternion.identity) as GameObject;
		// Parented under the camera's "DisplaceByAdHud" child, so the localPosition below is
		// relative to that child, not to the camera.
		StoreButtonGameObject.transform.parent = MainCamera.transform.Find("DisplaceByAdHud");
		StoreButtonGameObject.transform.localPosition = new Vector3(-90.5f, -55.5f, 30.0f);
		
		//Button
		StoreButtonScript storeButtonScript = StoreButtonGameObject.GetComponent<StoreButtonScript>();
		storeButtonScript.Manager = this;
		
		// Game UI pause button
		PauseButtonGameObject = Instantiate(PauseButtonPrefab, new Vector3(136.0f, 82f, -70f), Quaternion.identity) as GameObject;
		PauseButtonGameObject.transform.parent = MainCamera.transform;
		
		//Button
		OnClickScript PauseButtonGameObjectOnClick = PauseButtonGameObject.GetComponent<OnClickScript>();
		PauseButtonGameObjectOnClick.Manager = this;
		gkInputTouch taskGestureInputTouch = PauseButtonGameObjectOnClick.GetComponent<gkInputTouch>();
		// Registers the pause button's own gkInputTouch as a mask on this object's gkInputTouch.
		inputTouch.AddInputMask(taskGestureInputTouch);
		gkInputTouchZone taskGestureInputTouchZone = taskGestureInputTouch.touchZones[0];
		// Width and height 2 from an origin of (-1, -1), so the first touch zone spans -1 to 1 on
		// both axes.
		taskGestureInputTouchZone.screenZone.width = 2.0f;
		taskGestureInputTouchZone.screenZone.height = 2.0f;
		taskGestureInputTouchZone.screenZone.x = -1.0f;
		taskGestureInputTouchZone.screenZone.y = -1.0f;
		
		// pause UI buttons
		float pauseButtonY = 1.5f*m_fSpaceBetweenPauseButton + m_fPauseMenuCenterY;
		ResumePauseButtonGameObject = Instantiate(ResumePauseButtonPrefab, new Vector3(27.8f, pauseButtonY, m_fPauseButtonDepthOffset), Quaternion.identity) as GameObject;
		ResumePauseButtonGameObject.transform.parent = MainCamera.transform;
		
		OnClickScript ResumePauseButtonGameObjectOnClick;
		ResumePauseButtonGameObjectOnClick = ResumePauseButtonGameObject.GetComponent<OnClickScript>();
		ResumePauseButtonGameObjectOnClick.Manager = this;
		// Hidden until paused. The "HUDManager" entry lets its touch input stay active while
		// gkTime is paused under that name.
		ResumePauseButtonGameObject.active = false;
		ResumePauseButtonGameObjectOnClick.GetComponent<gkInputTouch>().pauseNamesOnWhichToBeActive.Add("HUDManager");
		ResumePauseButtonGameObjectOnClick.updateInPause = false;
		
		pauseButtonY -= m_fSpaceBetweenPauseButton;
		StorePauseButtonGameObject = Instantiate(StorePauseButtonPrefab, new Vector3(27.8f, pauseButtonY, m_fPauseButtonDepthOffset), Quaternion.identity) as GameObject;
		StorePauseButtonGameObject.transform.parent = MainCamera.transform;
		
		OnClickScript StorePauseButtonGameObjectOnClick;
		StorePauseButtonGameObjectOnClick = StorePauseButtonGameObject.GetComponent<OnClickScript>();
		StorePauseButtonGameObjectOnClick.Manager = this;
		StorePauseButtonGameObject.active = false;
		StorePauseButtonGameObjectOnClick.GetComponent<gkInputTouch>().pauseNamesOnWhichToBeActive.Add("HUDManager");
		StorePauseButtonGameObjectOnClick.updateInPause = false;
		
		pauseButtonY -= m_fSpaceBetweenPauseButton;
		RetryPauseButtonGameObject = Instantiate(RetryPauseButtonPrefab, new Vector3(27.8f, pauseButtonY, m_fPauseButtonDepthOffset), Quaternion.identity) as GameObject;
		RetryPauseButtonGameObject.transform.parent = MainCamera.transform;
		
		OnClickScript RetryPauseButtonGameObjectOnClick;
		RetryPauseButtonGameObjectOnClick = RetryPauseButtonGameObject.GetComponent<OnClickScript>();
		RetryPauseButtonGameObjectOnClick.Manager = this;
		RetryPauseButtonGameObject.active = false;
		RetryPauseButtonGameObjectOnClick.GetComponent<gkInputTouch>().pauseNamesOnWhichToBeActive.Add("HUDManager");
		RetryPauseButtonGameObjectOnClick.updateInPause = false;

		pauseButtonY -= m_fSpaceBetweenPauseButton;
		BackPauseButtonGameObject = Instantiate(BackPauseButtonPrefab, new Vector3(27.8f, pauseButtonY, m_fPauseButtonDepthOffset), Quaternion.identity) as GameObject;
		BackPauseButtonGameObject.transform.parent = MainCamera.transform;
		
		OnClickScript BackPauseButtonGameObjectOnClick;
		BackPauseButtonGameObjectOnClick = BackPauseButtonGameObject.GetComponent<OnClickScript>();
		BackPauseButtonGameObjectOnClick.Manager = this;
		BackPauseButtonGameObject.active = false;
		BackPauseButtonGameObjectOnClick.GetComponent<gkInputTouch>().pauseNamesOnWhichToBeActive.Add("HUDManager");
		BackPauseButtonGameObjectOnClick.updateInPause = false;
		
		// pause UI layer
		LayerPauseGameObject = Instantiate(LayerPausePrefab) as GameObject;
		LayerPauseGameObject.transform.parent = MainCamera.transform;
		LayerPauseGameObject.active = false;
		
		// game over UI
		RetryGameOverButtonGameObject = Instantiate(RetryGameOverButtonPrefab, new Vector3(-11.6f, -23.95f, -80f), Quaternion.identity) as GameObject;
		RetryGameOverButtonGameObject.transform.parent = MainCamera.transform;
		
		OnClickScript RetryGameOverButtonGameObjectOnClick;
		RetryGameOverButtonGameObjectOnClick = RetryGameOverButtonGameObject.GetComponent<OnClickScript>();
		RetryGameOverButtonGameObjectOnClick.Manager = this;
		// SetActiveRecursively hides the button's children as well as the button itself.
		RetryGameOverButtonGameObject.SetActiveRecursively(false);
		
		BackGameOverButtonGameObject = Instantiate(BackGameOverButtonPrefab, new Vector3(65.9f, -23.95f, -80f), Quaternion.identity) as GameObject;
		BackGameOverButtonGameObject.transform.parent = MainCamera.transform;
		
		OnClickScript BackGameOverButtonGameObjectOnClick;
		BackGameOverButtonGameObjectOnClick = BackGameOverButtonGameObject.GetComponent<OnClickScript>();
		BackGameOverButtonGameObjectOnClick.Manager = this;
		BackGameOverButtonGameObject.SetActiveRecursively(false);
	}
	
	private void Pause(bool a_bPause)
	{
		// Records or releases the pause under this manager's name, then refreshes every HUD object
		// to match.
		gkTime.Pause("HUDManager", a_bPause);
		
		UpdateView();
	}
	
	private bool Paused()
	{
		return gkTime.paused;
	}
	
	private bool PausedAndVisible()
	{
		// True only while this manager's pause is the current one. If another pause name is
		// current, time stays paused but the pause menu stays hidden.
		return gkTime.paused && gkTime.IsTheCurrentPauseName("HUDManager");
	}
	
	private void UpdateView()
	{
		ResumePauseButtonGameObject.active = PausedAndVisible();
		RetryPauseButtonGameObject.active = PausedAndVisible();
		BackPauseButtonGameObject.active = PausedAndVisible();
		LayerPauseGameObject.active = PausedAndVisible();
		StorePauseButtonGameObject.active = PausedAndVisible();
		
		// On game over, the game-over buttons and the heart show unless the pause menu is up, and
		// the pause button is always hidden. During play those stay hidden, and the pause button
		// swaps with the Game Center and Giftiz buttons.
		if(GameOver)
		{
			RetryGameOverButtonGameObject.active = !PausedAndVisible();
			BackGameOverButtonGameObject.active = !PausedAndVisible();
			BonusManager.HeartGameObject.active = !PausedAndVisible();
			PauseButtonGameObject.SetActiveRecursively (false);
			m_rGameCenterButton.SetActiveRecursively (true);
			m_rGiftizButton.SetActiveRecursively (true);
		}
		else
		{
			RetryGameOverButtonGameObject.active = false;
			BackGameOverButtonGameObject.active = false;
			BonusManager.HeartGameObject.active = false;
			PauseButtonGameObject.SetActiveRecursively(!PausedAndVisible());
			m_rGameCenterButton.SetActiveRecursively (PausedAndVisible());
			m_rGiftizButton.SetActiveRecursively (PausedAndVisible());
		}
	}
	
	/// <summary>
	/// Index 0 pauses, 1 opens the store, 2 unpauses and loads level 1, 3 retries, and 4 resumes.
	/// Any other value does nothing.
	/// </summary>
	public void ActivateButton(int Index)
	{
		switch(Index)
		{
			case 0:
				Pause(true);
			break;
			case 1:
				VirtualStoreManager.OpenStore();
			break;
			case 2:
				// Releases the "HUDManager" pause and refreshes the view before the level changes.
				Pause(false);
				Application.LoadLevel(1);
			break;
			case 3:
				gkAdInterstitialManager.RequestInterstitialAdWithCondition();
				// GameOver is cleared before Pause(false), so the UpdateView inside it takes the
				// in-play branch and shows the pause button again.
				Water.Reset();
				GameOver = false;
				ActiveGUIGameOver(false);
				Pause(false);
			break;
			case 4:
				Pause(false);
			break;
		}
	}
	
	/// <summary>
	/// Hides the game-over UI but leaves GameOver true. The next Pause call recomputes those
	/// buttons from the flag, so they reappear unless the pause menu is showing.
	/// </summary>
	public void Continue()
	{
		ActiveGUIGameOver(false);
	}
	
	private void OnStoreClose()
	{
		if (!GameOver)
		{
			// Reopens the pause menu when nothing is paused or when this manager owns the current
			// pause, and leaves another owner's pause alone. For example, after the store is
			// opened from the pause menu (index 1), closing it calls Pause(true) and the menu
			// shows again.
			if (!Paused() || gkTime.IsTheCurrentPauseName("HUDManager"))
			{
				Pause(true);
			}
		}
	}
	public void SetGameOver()
	{
		GameOver = true;              
		ActiveGUIGameOver(true);
	}
	
	/// <summary>
	/// Sets visibility straight from the argument instead of the pause state. Unlike UpdateView, it
	/// leaves the heart and the pause menu untouched.
	/// </summary>
	public void ActiveGUIGameOver(bool Active)
	{
		RetryGameOverButtonGameObject.SetActiveRecursively(Active);
		BackGameOverButtonGameObject.SetActiveRecursively(Active);
		PauseButtonGameObject.SetActiveRecursively(!Active);
		m_rGameCenterButton.SetActiveRecursively (Active);
		m_rGiftizButton.SetActiveRecursively (Active);
	}
}
