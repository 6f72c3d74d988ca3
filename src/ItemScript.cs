/*
 * Drives one collectible or harmful item. It checks overlap with the player by distance, and on
 * first contact plays a coin or hit effect. It then either scores at once or flies toward a target
 * until it is close enough to score. Init resets every field so the same object can be set up
 * again, and puts the visual child back at z -35; contact moves that child to z 0. Helpers give
 * sine or circular paths around the Y recorded in Awake or Init, and a timer can raise the Explode
 * flag.
 */
using UnityEngine;

public class ItemScript : MonoBehaviour {

	public PlayerScript Player;
	public ItemFactory Factory;

	public bool Triggered;
	public bool Attract;
	public float AttractSpeed = 6.0f;
	public int Size;

	//Move item
	public float CurrentMoveSpeed ;
	public float MoveSpeed = 120.0f;
	public bool SpecialMove;
	protected GameObject MoveTarget;
	protected int RandomRotate;

	//Destroy item
	public bool Remove;
	public bool Taken;

	//Move Up: Coins/Lifes
	public bool Up;

	//Move Sine: Lifes
	public bool Sine;

	//Move Circle: Bubbles
	public bool Circle;
	public bool Split;

	public float Angle;
	public float Frequency;
	public float HeightSine;
	protected float StartYPosition;

	//Effect items
	private GameObject Gling;
	public bool Coin;
	private GameObject Paf;
	public bool Malus;
	public int LastFrameStanding = 6;
	public int LastFramePaf = 14;
	private bool Effect;

	//Explosion
	public bool Explode;
	public float TimeToExplode = 0.5f;
	private float DeltaTimeAccumulatedExplosion;
	public bool UpdateExplode;
	private float LastPositionX;


	/// <summary>
	/// Points for each Size, read by ModifyScore, so Size must be 0, 1 or 2.
	/// </summary>
	private int[] Score = {1,10,25};

	// collider center position
	public Vector3 CenterCollider = new Vector3(0,0,0);
	public float RadiusCollider;
	private bool Collide;
	public float DistanceX;
	public float DistanceY;

	void Awake(){
		RandomRotate = Random.Range(0,10);
		StartYPosition = transform.position.y;
	}
	public virtual void Init(){ 
		Triggered = false;
		MoveSpeed = 120.0f;
		CurrentMoveSpeed = 0.0f;
		SpecialMove = false;
		MoveTarget = null;

		Remove = false;
		Taken = false;

		Up = false;
		Sine = false;
		Circle = false;
		Split = false;

		Angle = 0.0f;
		Frequency = 0.0f;
		HeightSine = 0.0f;

		Effect = false;

		Explode = false;
		TimeToExplode = 0.5f;
		DeltaTimeAccumulatedExplosion = 0.0f;
		UpdateExplode = false;

		LastPositionX = 0.0f;

		transform.GetChild(0).localPosition = new Vector3(0,0,-35);

		RandomRotate = Random.Range(0,10);
		StartYPosition = transform.position.y;
		AnimPlayerScript AnimPlayer;
		AnimPlayer = GetComponent<AnimPlayerScript>();
		if (AnimPlayer!=null)
			AnimPlayer.ReInitAnim();
		Collide = false;
	}

	public virtual void Start(){
		CurrentMoveSpeed = MoveSpeed;
	}

	/// <summary>
	/// Uses the target set by SetMoveTarget; with no target, it aims 45 units left of the player.
	/// </summary>
	public virtual void MoveAttractedItem(){
		if(MoveTarget != null)
		{
			MoveTo(MoveTarget.transform.position);
		}
		else
		{
			MoveTo(Player.transform.position - new Vector3(45,0,0));
		}
	}

	/// <summary>
	/// Gling follows the item and goes back to Factory once its animation passes frame 4; Paf goes
	/// back once its animation passes frame 1.
	/// </summary>
	public void UpdateEffect(){
		if (Gling!=null){
			Gling.transform.position = transform.position;
			if (Gling.GetComponent<AnimPlayerScript>().Index>4){
				Factory.DestroyGling(Gling,Size);
				Gling = null;
			}
		}
		if (Paf!=null){
			if (Paf.GetComponent<AnimPlayerScript>().Index>1){
				Factory.DestroyPaf(Paf,Size);
				Paf = null;
			}
		}
	}

	public virtual void MoveTo(Vector3 Point)
	{
		// Both collecting branches below use this step. Example: AttractSpeed 6 and deltaTime 0.02
		// give StepSize 36, so the item is collected within 36 units (squared 1296), while each
		// frame moves it only 6 × 0.02 × 200 = 24 units.
		float StepSize = AttractSpeed * Time.deltaTime * 300;

		float Distance = (Point - transform.position).sqrMagnitude;

		// A squared distance under 30, about 5.5 units, counts as arrived even when the step is
		// tiny.
		if(Distance < 30.0f) 
		{
			transform.GetChild(0).renderer.enabled = false;
			ModifyScore();
			Triggered = false;
			CurrentMoveSpeed = MoveSpeed;
			
		}
		else if(StepSize*StepSize > Distance) 
		{
			transform.GetChild(0).renderer.enabled = false;
			ModifyScore();
			Triggered = false;
			CurrentMoveSpeed = MoveSpeed;
		}
		else 
		{
			transform.position += AttractSpeed * Vector3.Normalize(Point - transform.position) * Time.deltaTime * 200 ;
			transform.rotation *= new Quaternion(0,0,RandomRotate * Time.deltaTime,1);
		}
	}

	public void OnTriggerEnter(){
		// Only a visible item that has not collided since Init reacts, so each contact is counted
		// once.
		if (transform.GetChild(0).renderer.enabled && !Collide){
			// Effect keeps the coin sound, the hit and the Paf animation from repeating.
			if (!Effect){
				if (Coin){
					Gling = Factory.InstantiateGling(transform.position, Quaternion.identity,Size);
					Gling.transform.parent = transform.parent;
					Player.PlayCoinsSound();
				}
				if (Malus){
					Paf = Factory.InstantiatePaf(transform.position, Quaternion.identity,Size);
					Paf.transform.parent = transform.parent;
					Player.Hit();
					SetPafMaterial();
				}
				Effect = true;
			}
			// Attracting items score later, when MoveTo reaches the target; all others hide and
			// score now.
			if(Attract) 
			{
				Triggered = true;
				SetMoveTarget ();
				CurrentMoveSpeed = 0.0f;
			}
			else {transform.GetChild(0).renderer.enabled = false; ModifyScore();}
			Taken = true;
			Collide = true;
			transform.GetChild(0).position = new Vector3(transform.GetChild(0).position.x,transform.GetChild(0).position.y,0);
		}
	}

	protected virtual void ModifyScore(){
		Player.IncrementScore (Score [Size]);
	}

	protected virtual void SetMoveTarget()
	{
		MoveTarget = Player.gameObject;
	}

	/// <summary>
	/// Angle is in degrees and grows by Frequency each second.
	/// </summary>
	public void SinePositionY(){
		Angle += Frequency * Time.deltaTime;
		transform.position = new Vector3 (transform.position.x, StartYPosition + HeightSine * Mathf.Sin (Angle * Mathf.Deg2Rad), transform.position.z);

	}

	public void CirclePosition(){
		Angle += Frequency * Time.deltaTime;
		// Removing last frame's cosine offset before adding the new one keeps any x motion applied
		// elsewhere, so the item circles a moving centre. Example: with HeightSine 10, Angle 0
		// puts the item 10 right of centre at StartYPosition; Angle 90 puts it on the centre's x,
		// 10 higher.
		transform.position = new Vector3(transform.position.x - LastPositionX + HeightSine * Mathf.Cos (Angle * Mathf.Deg2Rad),StartYPosition + HeightSine * Mathf.Sin (Angle * Mathf.Deg2Rad),transform.position.z);
		LastPositionX = HeightSine * Mathf.Cos (Angle * Mathf.Deg2Rad);
	}

	public void DestroyEffect(){
		if (Gling!=null){
			Factory.DestroyGling(Gling,Size);
			Gling = null;
		}
		if (Paf!=null){
			Factory.DestroyPaf(Paf,Size);
			Paf = null;
		}
	}
	
	/// <summary>
	/// Switches the item's own animation to the hit frames, LastFrameStanding to LastFramePaf.
	/// </summary>
	public void SetPafMaterial() {
		AnimPlayerScript AnimPlayer = GetComponent<AnimPlayerScript>();
		AnimPlayer.framesPerSecond = 16;
		AnimPlayer.FirstFrame = LastFrameStanding;
		AnimPlayer.LastFrame = LastFramePaf;
		AnimPlayer.ReInitAnim();
	}

	public void SetExplode(){
		Explode=true;
	}

	/// <summary>
	/// Explode turns true on the first call after more than TimeToExplode seconds have built up.
	/// </summary>
	public void UpdateExplosion(){
		if (DeltaTimeAccumulatedExplosion>TimeToExplode)
			Explode = true;
		else
			DeltaTimeAccumulatedExplosion += Time.deltaTime;
	}

	public void TestDistanceWithPlayer(){
		if (Malus){
			// Compares the squared distance between collider centres with the squared sum of the
			// radii. Harmful items use the player's avoid radius, and all others use the pick
			// radius.
			if (Vector3.SqrMagnitude(CenterCollider + transform.position - Player.sphereColliderCenter)<(RadiusCollider+Player.RadiusAvoidCollider)*(RadiusCollider+Player.RadiusAvoidCollider))
				OnTriggerEnter();
		}
		else{
			if (Vector3.SqrMagnitude(CenterCollider + transform.position - Player.sphereColliderCenter)<(RadiusCollider+Player.RadiusPickCollider)*(RadiusCollider+Player.RadiusPickCollider))
				OnTriggerEnter();
		}
	}

	public bool TestDistanceBox(GameObject Halo){

		// Returns false whenever the halo's world x scale is not positive.
		if (Halo.transform.lossyScale.x>0.0f){
			Vector3 HaloPointLocalCoord =  Halo.transform.InverseTransformPoint(transform.position);
			float DistanceProjectedOnHalo = HaloPointLocalCoord.x;

			// True when the item's x in the halo's local space is within half a unit of the halo's
			// origin, so the accepted width grows with the halo's x scale.
			if (Mathf.Abs(DistanceProjectedOnHalo)<0.5f)
				return true;
			else 
				return false;
		}
		else return false;
	}

}
