/*
 * Drives one spawned element: Init resets its state, Start turns on its frame animation and rolls
 * its game-over spin and drift speed, and per-call movement methods steer it. MoveElement flies it
 * along a curve from the point recorded by SetMoveToWave to its slot on SkeletalElement and
 * registers it with SkeletalScript once it arrives. The game-over pair either pushes it 300 units
 * down or drifts it to a resting point, and the two SetAnim methods step the animation from the
 * first texture into the second and third frame ranges.
 */
using UnityEngine;


public class ElementScript : MonoBehaviour {

	public float UpSpeed = 1.5f;
	public float FloatingSpeed = 0.1f;

	public SkeletalImplementationScript SkeletalScript;
	public bool Moving;
	public GameObject SkeletalElement;
	public int Floor;

	/// <summary>
	/// Distance under which game-over movement stops; it shrinks to 1 once the element starts
	/// floating.
	/// </summary>
	private float MinDist = 5f;


	public Vector3 NewPosition;
	public bool MoveToWave;
	public float Value = 1f;

	public bool Placed;
	public bool Destroyed;
	public bool Big;

	public bool Animated;
	private AnimPlayerScript	 AnimScript;
	public float NbTextures = 0f;
	public int Place = 0;
	public bool FourElements;
	// To animate it
	public gkInterpolate.EaseType TypeInterpolate;

	public float RotationSpeed = 0.5f;

	private float ElapsedTime = 0f;
	public float DurationInterpolate = 1.5f;

	private Vector3 PositionBeforeInterpolate ;

	public int SecondTextureLastFrame = 0;
	public int ThirdTextureLastFrame = 0;
	public System.Collections.Generic.List<Material> Materials;
	public int CurrentTexture = 0 ; // 0 first texture, 1 second texture, 2 third texture

	public void Init () 
	{

		UpSpeed = 1.5f;
		FloatingSpeed = 0.1f;

		Moving = false;
		SkeletalElement = null;
		Floor = 0;


		// Game over variables
		NewPosition = new Vector3(0f, 0f, 0f);
		MoveToWave = false;
		Placed = false;
		Destroyed = false;
		Big = false;

		Animated = false;

		NbTextures = 0f;

		Place = 0;
		FourElements = false;
		CurrentTexture = 0;
		// Game over

		GameOverSpeed = 0f;
		Floating = false;
		MinDist = 5f;

		GetComponent<AnimPlayerScript>().enabled = false;
		RandomRotate = 0f;
		RotationSpeed = 0.5f;

		ElapsedTime = 0f;
		DurationInterpolate = 1.5f;

		GoDown = false;
		PositionBeforeInterpolate = new Vector3(0f, 0f, 0f);
	}
	
	public void Start() 
	{
		Moving = true;
		if(Animated)
		{
			// AnimScript is fetched only here, so SetAnimBeforeWave and SetAnimInWave need Start
			// to have run with Animated set.
			AnimScript = gameObject.GetComponent<AnimPlayerScript>();
			AnimScript.enabled = true;

		}

		// Game Over
		RandomRotate = Random.Range(0, 10);
		// RandomRotate is 0 to 9 and gets a random sign from this coin flip.
		int Rand = Random.Range(0, 2);
		if(Rand == 0)
			RandomRotate = -RandomRotate;
		
		// One to ten twentieths, so the drift speed is 0.05 to 0.5.
		FloatingSpeed = Random.Range(1, 11) / 20f;
	}
	
	// Move element to skeletal
	public void MoveElement() 
	{
		if(Big)
		{
			NewPosition = SkeletalElement.transform.position + new Vector3(SkeletalScript.PositionX, SkeletalScript.PositionY, 0f);
		}
		else
		{
			NewPosition = SkeletalElement.transform.position;
		}
		
		// End of the move
		if((NewPosition - transform.position).magnitude < 2f)
		{
			// Within 2 units the flight ends; the Placed flag makes AddElementPlaced run only once
			// although this branch repeats on every later call.
			MoveToWave = false;
			if(!Placed)
			{
				Placed = true;
				SkeletalScript.AddElementPlaced(gameObject);
			}
		}
		else
		{
			transform.rotation = SkeletalElement.transform.rotation;
			ElapsedTime += Time.deltaTime;
			// Both paths are quadratic Bezier curves from the start saved by SetMoveToWave to the
			// target, bent through a control point at y = -80 for four-element blocks or 70 units
			// left of the start otherwise, with ElapsedTime measured against DurationInterpolate.
			if(FourElements)
			{
				transform.position = gkInterpolate.Bezier(gkInterpolate.Ease(TypeInterpolate), new Vector3[3] { PositionBeforeInterpolate, new Vector3(PositionBeforeInterpolate.x, -80,PositionBeforeInterpolate.z), NewPosition}, ElapsedTime, DurationInterpolate);
			}
			else
				transform.position = gkInterpolate.Bezier(gkInterpolate.Ease(TypeInterpolate), new Vector3[3] { PositionBeforeInterpolate, PositionBeforeInterpolate - new Vector3(70, 0, 0), NewPosition}, ElapsedTime, DurationInterpolate);
		}
		Moving = false;
		
	}
	
	public void SetMoveToWave()
	{
		MoveToWave = true;
		PositionBeforeInterpolate =	transform.position;
	}
	
	// GAME OVER

	

	public void SetMoveDownGameOver()
	{
		GameOverSpeed = 7f;
		NewPosition -= new Vector3(0f, 300f, 0f);
		GoDown = true;
		Floating = false;
	}

	private float RandomRotate;



	private bool GoDown;

	public float GameOverSpeed;
	
	public bool Floating;
	
	public void MoveElementGameOver()
	{
		if((NewPosition - transform.position).magnitude > MinDist || GoDown)
		{
			// Steps GameOverSpeed units per call toward NewPosition, not scaled by frame time;
			// GoDown keeps this branch running even when close.
			transform.position += GameOverSpeed * Vector3.Normalize(NewPosition - transform.position) ;
			transform.rotation *= new Quaternion(0f, 0f, RotationSpeed * RandomRotate * Time.deltaTime, 1f);
		}
		else
		{
			// On arrival the speed drops to FloatingSpeed and RotationSpeed to 0.02, then to 0 at
			// the next arrival check.
			GameOverSpeed = FloatingSpeed;
			
			if(RotationSpeed > 0.02f)
			{
				RotationSpeed = 0.02f;
			}
			else
			{
				RotationSpeed = 0f;
			}
			// First arrival only: the target moves 5 units lower in z and MinDist shrinks to 1, so
			// the element keeps drifting slowly toward the new point.
			if(!Floating)
			{
				Floating = true;
				MinDist = 1f;
				NewPosition -= new Vector3(0f, 0f, 5f);
			}
			
		}
		
	}
	

	/// <summary>
	/// Only for three-texture elements still on the first texture: plays from the old LastFrame up
	/// to SecondTextureLastFrame at 12 frames per second.
	/// </summary>
	public void SetAnimBeforeWave()
	{
		if(CurrentTexture < 1 && NbTextures > 2)
		{
			AnimScript.framesPerSecond = 12f;
			AnimScript.FirstIndex = 0;
			AnimScript.FirstFrame = AnimScript.LastFrame;
			AnimScript.LastFrame = SecondTextureLastFrame;
			AnimScript.ReInitAnim();
			AnimScript.enabled = true;
			CurrentTexture = 1;
		}
	}
	/// <summary>
	/// Takes effect once, since CurrentTexture becomes 2: three-texture elements play
	/// SecondTextureLastFrame to ThirdTextureLastFrame, others play from the old LastFrame to
	/// SecondTextureLastFrame, at 20 frames per second from a random FirstIndex of 0 to 2.
	/// </summary>
	public void SetAnimInWave()
	{
		if(CurrentTexture < 2)
		{
			AnimScript.framesPerSecond = 20f;
			AnimScript.FirstIndex = Random.Range(0, 3);
			if(NbTextures > 2)
			{
				AnimScript.FirstFrame = SecondTextureLastFrame;
				AnimScript.LastFrame = ThirdTextureLastFrame;
			}
			else
			{
				AnimScript.FirstFrame = AnimScript.LastFrame;
				AnimScript.LastFrame = SecondTextureLastFrame;
			}
			AnimScript.ReInitAnim();
			AnimScript.enabled = true;
			CurrentTexture = 2;
		}
	}
	
}
