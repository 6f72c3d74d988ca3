/*
 * Drives a pickup that, once attracted, homes in on a point 15 units right of the player through
 * MoveTo. Within range, NextMove records the current position and sets DownToWave, so later frames
 * follow a Bezier curve toward a fixed point through MoveInterpolate. Start randomizes the
 * animation tile, the vertical bob offset and direction, and the spin rate, and MoveUp bounces
 * PositionY between -MoveHeight and MoveHeight.
 */
using UnityEngine;

public class ItemMalusScript : ItemScript
{
	public float MoveUpSpeed=2.0f;
	public float MoveHeight=2.0f;
	private bool DownToWave;
	public float PositionY;

	private float ElapsedTime;
	public gkInterpolate.EaseType TypeInterpolate;		// Variable to set in the editor

	private Vector3 PositionBeforeInterpolate;			// To ignore the variations in the goal point
	public float DurationInterpolate=0.7f;					// how long the interpolation will lasts

	public bool PatternMalus = false;


	void Awake(){
		Attract = true;
		StartYPosition = transform.position.y;
	}

	public override void Init()
	{
		base.Init ();
		Attract = true;
		DownToWave = false;
		PositionY = 0f;
		MoveUpSpeed=2.0f;
		MoveHeight=2.0f;
		ElapsedTime=0.0f;
		DurationInterpolate=0.7f;
		PositionBeforeInterpolate=new Vector3(0.0f,0.0f,0.0f);
		PatternMalus = false;
	}

	// Use this for initialization
	public override void Start () {

		CurrentMoveSpeed = MoveSpeed;
		AnimPlayerScript Animation = GetComponent<AnimPlayerScript>();
		// Integer math: a 512-wide texture gives 2*512/128 = 8 frames per second.
		Animation.framesPerSecond = 2 * transform.GetChild(0).renderer.sharedMaterial.mainTexture.width / 128;  //2 * tileWIdth  / SpriteWidth
		Animation.FirstIndex = Random.Range(0,Animation.uvAnimationTileX);
		Animation.FirstFrame = 0;
		Animation.LastFrame = LastFrameStanding;
		int Signe = Random.Range(0,100);
		// Signe is 0..99, which maps to -MoveHeight up to just under MoveHeight; with MoveHeight 2
		// and Signe 25, -2+50/50 = -1.
		PositionY = -MoveHeight+(MoveHeight*Signe)/50;

		int SigneSpeed = Random.Range(0,2);
		if(SigneSpeed == 0)
		{
			MoveUpSpeed=-MoveUpSpeed;
		}

		
		// Integer division, so the spin factor is 0 to 4.
		RandomRotate = Random.Range(0,50)/10;
	}

	public override void MoveAttractedItem()
	{
		if(DownToWave)
		{
			transform.position = new Vector3(transform.position.x,transform.position.y,5);
			MoveInterpolate(new Vector3(80,-50,5));
		}
		else
			MoveTo(Player.transform.position + new Vector3(15,0,0));
			
	}

	public override void MoveTo(Vector3 Point)
	{
		// A squared distance under 30 means within about 5.5 units.
		if((Point - transform.position).sqrMagnitude < 30)
		{
			NextMove();
		}
		else
		{

			transform.position += AttractSpeed * Vector3.Normalize(Point - transform.position);
			transform.rotation *= new Quaternion(0,0,RandomRotate *  Time.deltaTime,1);
		}
	}

	public void MoveInterpolate(Vector3 Point)
	{
		if((Point - transform.position).sqrMagnitude < 30)
		{
			NextMove();
		}
		else
		{
			ElapsedTime += Time.deltaTime;
			// The middle control point sits 60 right and 20 above the start, which bows the path;
			// progress is ElapsedTime measured against DurationInterpolate.
			transform.position = gkInterpolate.Bezier(gkInterpolate.Ease(TypeInterpolate),new Vector3[]{PositionBeforeInterpolate, PositionBeforeInterpolate+new Vector3(60,20,0), Point},ElapsedTime,DurationInterpolate);
			transform.rotation *= new Quaternion(0,0,RandomRotate *  Time.deltaTime,1);
		}
	}

	void NextMove()
	{
		DownToWave = true;
		PositionBeforeInterpolate = transform.position;
	}

	// This is used only if force a attract
	protected override void ModifyScore()
	{
	}
	public void MoveUp()
	{
		// Clamping and reversing on overshoot keeps PositionY inside the range and turns the bob
		// around.
		if(PositionY > MoveHeight)
		{
			MoveUpSpeed = - MoveUpSpeed;
			PositionY = MoveHeight;
		}
		if(PositionY < -MoveHeight)
		{
			MoveUpSpeed = - MoveUpSpeed;
			PositionY = -MoveHeight;
		}

		PositionY += MoveUpSpeed * Time.deltaTime;

		transform.position += new Vector3(0,PositionY,0);
	}
}
