/*
 * Simulates a touch-driven water surface and feeds its height to the player on every physics step.
 * Four control points form a spring chain: the rightmost is pulled toward the touched height or
 * falls under gravity, and each point to its left follows its right neighbour with stiffness,
 * damping and a velocity cap. Three cubic Bézier segments between neighbouring control points fill
 * WavePoints1 to WavePoints3. Each sine sample point is then placed on those curves by linear
 * interpolation, and a final curve hangs from the last sample down to y -60 in GraphicWavePoints.
 */
using UnityEngine;
using System.Collections.Generic;

public class WaterLevel : MonoBehaviour {
	
	public bool DisplaySineWaves = true;
	public bool DisplayGraphicWave = true;
	
	public float HeightSpeed = 200;
	public float GravityY = -100;
	public float MaxVelocity = 120;
	public float CoeffStiffnessMaxHeight = 5;
	public float CoeffStiffnessMinHeight = 15;
	public float CoeffStiffnessPoint2 = 50;
	public float CoeffStiffnessPoint3 = 50;
	public float CoeffStiffnessPoint4 = 50;
	public float CoeffDampingMaxHeight = 0.83f;
	public float CoeffDampingMinHeight = 0.78f;
	public float CoeffDampingPoint2 = 0.83f;
	public float CoeffDampingPoint3 = 0.83f;
	public float CoeffDampingPoint4 = 0.83f;
	public float AlphaMax = 45;
	/// <summary>
	/// Samples per Bézier segment; WavePoints2 and WavePoints3 also get one extra entry at this
	/// index that joins them to the next segment.
	/// </summary>
	public int   NbBezierPoints = 30;
	public float LenghtTangent = 12.5f;
	public float SpeedWater = 70;
	
	/// <summary>
	/// After ReInitWave, index 0 is the leftmost control point at x -100 and index 3 the rightmost
	/// at x 20; Tangent sets the Bézier handle direction.
	/// </summary>
	public struct Point
    {
    	public Vector3 Coord;
    	public Vector3 Tangent;
    }
    
    public List<Point> ListPoints;
	
	public List <Vector3> WavePoints1;
	public List <Vector3> WavePoints2;
	public List <Vector3> WavePoints3;
	
	
	public float SineWaveMax = 0.5f;
	public float FrequencySineWave = 700;
	public float XLimitSineWave = -100;
	
	public struct SinePoint
    {
    	public Vector3 BaseCoord;
    	public float CoordY;
    }
	
    public List<SinePoint> SineWaves;
    
	public List <Vector3> GraphicWavePoints;
	
	public float MaxWaterLevel = 60;
	public float MinWaterLevel = -20;
	
	public WaveScript Wave = null;
	
	PlayerScript Player = null;

	ItemManagerScript ItemManager = null;
	
	/// <summary>
	/// Velocity1 drives ListPoints[3], Velocity2 drives ListPoints[2], Velocity3 drives
	/// ListPoints[1] and Velocity4 drives ListPoints[0].
	/// </summary>
	float Velocity1 = 0;
	float Velocity2 = 0;
	float Velocity3 = 0;
	float Velocity4 = 0;
	float Angle = 0;
	bool MaxKeyPressed = false;
	
	gkInputTouch m_rInputTouch = null;
	
	
	void Awake() 
	{
		m_rInputTouch = gkBuilderInputTouch.BuildScreenToucher(gameObject, new Rect(0, 0, 1, 1));
		
		m_rInputTouch.resetInPause = true;
	}
	
	// Use this for initialization
	void Start () 
	{
		Player = GetComponent<PlayerScript>();
		
		ItemManager = GetComponent<ItemManagerScript>();
		
		// ReInitWave reads Player.VerticalPosition, so Player must be fetched first; Wave must be
		// assigned in the inspector.
		ReInitWave();
		Wave.InitWave();
	}
	
	void FixedUpdate() {
		if (!Player.IsGameOver)
		{
			if (m_rInputTouch.isTouched)
			{
				Player.OnKeyUpPressed = true;
			}
			else
			{
				Player.OnKeyUpPressed = false;
			}
		}
		else
		{
			Player.OnKeyUpPressed = false;
		}

		// Point is a struct, so these are copies that are written back into ListPoints after the
		// update.
		Point Point4 = ListPoints[3];
		Point Point3 = ListPoints[2];
		Point Point2 = ListPoints[1];
		Point Point1 = ListPoints[0];
		
		if (!Player.IsGameOver && m_rInputTouch.isTouched)
		{
			Vector3 ScrTouch = Camera.main.ScreenToWorldPoint(m_rInputTouch.touchPosition);
			// The target height is clamped to the water range. For example, a touch at 50 with the
			// point at 10 gives a push of 40, which adds 40 * CoeffStiffnessPoint2 * dt to
			// Velocity1 before damping and the ±MaxVelocity cap.
			ScrTouch.y = Mathf.Clamp(ScrTouch.y, MinWaterLevel, MaxWaterLevel);
			var YPushPoint4 = ScrTouch.y - Point4.Coord.y;
			// Above the ceiling the point is pinned to MaxWaterLevel, and below the floor it is
			// pinned to MinWaterLevel; both cases zero the velocity.
			if (Point4.Coord.y > MaxWaterLevel || MaxKeyPressed)
			{
            	Point4.Coord = new Vector3(Point4.Coord.x, MaxWaterLevel, Point4.Coord.z);
				Velocity1 = 0;
			}
			else if (Point4.Coord.y >= MinWaterLevel)
			{
				Velocity1 += YPushPoint4 * CoeffStiffnessPoint2 * Time.deltaTime;
				Velocity1 *= CoeffDampingPoint2;
				if (Velocity1 > MaxVelocity)
				{
					Velocity1 = MaxVelocity;
				}
				else if (Velocity1 < -MaxVelocity)
				{
					Velocity1 = -MaxVelocity;
				}
			}
			else
			{
				Velocity1 = 0;
            	Point4.Coord = new Vector3(Point4.Coord.x, MinWaterLevel, Point4.Coord.z);
			}
		}
		else
		{
			// With no touch, or after game over, the point falls under GravityY until it reaches
			// MinWaterLevel; gravity is added only while the velocity is above -MaxVelocity.
			MaxKeyPressed = false;
			if (Point4.Coord.y > MinWaterLevel)
			{
				if (Point4.Coord.y > MaxWaterLevel)
				{
            		Point4.Coord = new Vector3(Point4.Coord.x, MaxWaterLevel, Point4.Coord.z);
					Velocity1 = 0;
				}
				else if (Velocity1 > -MaxVelocity)
				{
					Velocity1 += GravityY * Time.deltaTime;
				}
				else
				{
					Velocity1 = -MaxVelocity;
				}
			}
			else
			{
				Velocity1 = 0;
            	Point4.Coord = new Vector3(Point4.Coord.x, MinWaterLevel, Point4.Coord.z);
			}
		}
		// Integration runs after the clamps, and the pinned branches zero Velocity1, so a pinned
		// point stays where it is for this step.
		Point4.Coord.y = Point4.Coord.y + Velocity1 * Time.deltaTime;
		
		// The -GravityY inside the bracket and the +GravityY on the next line cancel out, leaving
		// a spring toward the right neighbour. For example, a gap of 10 with stiffness 50 and dt
		// 0.02 adds 10, and damping 0.83 then reduces it to 8.3.
		Velocity2 += ((Point4.Coord.y - Point3.Coord.y) * CoeffStiffnessPoint2 - GravityY) * Time.deltaTime;
		Velocity2 += GravityY * Time.deltaTime;
		Velocity2 *= CoeffDampingPoint2;
		if (Velocity2 > MaxVelocity)
		{
			Velocity2 = MaxVelocity;
		}
		else if (Velocity2 < -MaxVelocity)
		{
			Velocity2 = -MaxVelocity;
		}
		Point3.Coord.y = Point3.Coord.y +  Velocity2 * Time.deltaTime;
        
    	Velocity3 += ((Point3.Coord.y - Point2.Coord.y) * CoeffStiffnessPoint3 - GravityY) * Time.deltaTime;
    	Velocity3 += GravityY * Time.deltaTime;
		Velocity3 *= CoeffDampingPoint3;
		if (Velocity3 > MaxVelocity)
		{
			Velocity3 = MaxVelocity;
		}
		else if (Velocity3 < -MaxVelocity)
		{
			Velocity3 = -MaxVelocity;
		}
		Point2.Coord.y = Point2.Coord.y + Velocity3 * Time.deltaTime;
        
		Velocity4 += ((Point2.Coord.y - Point1.Coord.y) * CoeffStiffnessPoint4 - GravityY) * Time.deltaTime;
       	Velocity4 += GravityY * Time.deltaTime;
		Velocity4 *= CoeffDampingPoint4;
		if (Velocity4 > MaxVelocity)
		{
			Velocity4 = MaxVelocity;
		}
		else if (Velocity4 < -MaxVelocity)
		{
			Velocity4 = -MaxVelocity;
		}
		Point1.Coord.y = Point1.Coord.y + Velocity4 * Time.deltaTime;
        
		// The end tangents tilt with velocity, where full MaxVelocity gives AlphaMax degrees. For
		// example, Velocity1 = 60 with the defaults gives 22.5°, so tangent y = tan 22.5° ≈ 0.414.
		// The inner tangents follow the normalised chord between their two neighbours.
		var AlphaPoint4 = (Velocity1/MaxVelocity) * AlphaMax;
		Point4.Tangent.y = Mathf.Tan(AlphaPoint4 * Mathf.Deg2Rad);
		Point3.Tangent = Point4.Coord - Point2.Coord;
		Point3.Tangent.Normalize();
		var AlphaPoint1 = (Velocity4/MaxVelocity) * AlphaMax;
		Point1.Tangent.y = Mathf.Tan(AlphaPoint1 * Mathf.Deg2Rad);
		Point2.Tangent = Point3.Coord - Point1.Coord;
		Point2.Tangent.Normalize();
		
		ListPoints[3] = Point4;
		ListPoints[2] = Point3;
		ListPoints[1] = Point2;
		ListPoints[0] = Point1;
        
		if (!Player.IsGameOver)
		{
			// The player rides the height of ListPoints[2].
			Player.NewPlayerCoordinates(Point3.Coord.y);
		}

		// WavePoints1 spans ListPoints[2] to [3], WavePoints2 spans [1] to [2], and WavePoints3
		// spans [0] to [1]; each handle sits LenghtTangent units along its point's tangent.
		var NbBezPoints = NbBezierPoints;
        Vector3 Point1Bez = ListPoints[2].Coord;
        Vector3 Point2Bez = ListPoints[2].Coord + LenghtTangent * ListPoints[2].Tangent;
        Vector3 Point3Bez = ListPoints[3].Coord - LenghtTangent * ListPoints[3].Tangent;
        Vector3 Point4Bez = ListPoints[3].Coord;
        BezierCurve(WavePoints1, NbBezPoints, Point1Bez, Point2Bez, Point3Bez, Point4Bez);

        NbBezPoints = NbBezierPoints;
        Point1Bez = ListPoints[1].Coord;
        Point2Bez = ListPoints[1].Coord + LenghtTangent * ListPoints[1].Tangent;
        Point3Bez = ListPoints[2].Coord - LenghtTangent * ListPoints[2].Tangent;
        Point4Bez = ListPoints[2].Coord;
        BezierCurve(WavePoints2, NbBezPoints, Point1Bez, Point2Bez, Point3Bez, Point4Bez);

        NbBezPoints = NbBezierPoints;
        Point1Bez = ListPoints[0].Coord;
        Point2Bez = ListPoints[0].Coord + LenghtTangent * ListPoints[0].Tangent;
        Point3Bez = ListPoints[1].Coord - LenghtTangent * ListPoints[1].Tangent;
        Point4Bez = ListPoints[1].Coord;
        BezierCurve(WavePoints3, NbBezPoints, Point1Bez, Point2Bez, Point3Bez, Point4Bez);
        // BezierCurve never emits t = 1, so this extra entry copies the next segment's first
        // sample and closes the gap between segments.
        if (WavePoints2.Count > NbBezierPoints)
        {
            WavePoints2[NbBezierPoints] = WavePoints1[0];
        }
        else
        {
        	WavePoints2.Add(WavePoints1[0]);
        }

        if (WavePoints3.Count > NbBezierPoints)
        {
            WavePoints3[NbBezierPoints] = WavePoints2[0];
        }
        else
        {
        	WavePoints3.Add(WavePoints2[0]);
        }

		SinePoint Wave;
        int NbBezierWavePoints;
		int IndexNextPointBejier;
        for (int i = 0; i < SineWaves.Count; i++)
        {
			Wave = SineWaves[i];
			// A sample sitting exactly on ListPoints[1] takes that point's height directly,
			// without the CoordY offset.
			if (Wave.BaseCoord.x == ListPoints[1].Coord.x)
			{
				Wave.BaseCoord.y = ListPoints[1].Coord.y;
			}
			else
			{
				// The segment is chosen by comparing x with the first samples of WavePoints1 and
				// WavePoints2. The height is then interpolated between the samples on either side,
				// and an index of 0 takes the left neighbour from the end of the previous list. In
				// the WavePoints3 branch an index of 0 leaves y unchanged.
				IndexNextPointBejier = GetIndexNextPointBezier(Wave.BaseCoord.x);
				if (Wave.BaseCoord.x < WavePoints1[0].x)
				{
					if (Wave.BaseCoord.x < WavePoints2[0].x)
					{
						if (IndexNextPointBejier > 0)
						{
							Wave.BaseCoord.y = GetYSurface(WavePoints3[IndexNextPointBejier - 1], Wave.BaseCoord, WavePoints3[IndexNextPointBejier]) + Wave.CoordY;
						}
					}
					else
					{
						if (IndexNextPointBejier == 0)
						{
							Wave.BaseCoord.y = GetYSurface(WavePoints3[WavePoints3.Count - 1], Wave.BaseCoord, WavePoints2[0]) + Wave.CoordY;
						}
						else
						{
							Wave.BaseCoord.y = GetYSurface(WavePoints2[IndexNextPointBejier - 1], Wave.BaseCoord, WavePoints2[IndexNextPointBejier]) + Wave.CoordY;
						}
					}
				}
				else
				{
					if (IndexNextPointBejier == 0)
					{
						Wave.BaseCoord.y = GetYSurface(WavePoints2[WavePoints2.Count - 1], Wave.BaseCoord, WavePoints1[0]) + Wave.CoordY;
					}
					else
					{
						Wave.BaseCoord.y = GetYSurface(WavePoints1[IndexNextPointBejier - 1], Wave.BaseCoord, WavePoints1[IndexNextPointBejier]) + Wave.CoordY;
					}
				}
			}
			
			SineWaves[i] = Wave;
        }
		// Angle advances by FrequencySineWave per second and wraps at 360.
		Angle += FrequencySineWave * Time.deltaTime;
		Angle = Angle % 360;
		
        NbBezierWavePoints = WaveScript.mc_iGraphicWavePointsCount;
        // Handles here are offset -8 in x, while ReInitWave builds the same hanging curve with -10
        // offsets.
        Point1Bez = SineWaves[SineWaves.Count - 1].BaseCoord;
        Point2Bez = SineWaves[SineWaves.Count - 1].BaseCoord + new Vector3 (-8, -20, 0);
        Point3Bez = new Vector3(SineWaves[SineWaves.Count - 1].BaseCoord.x - 8, -40, 0);
        Point4Bez = new Vector3(SineWaves[SineWaves.Count - 1].BaseCoord.x, -60, 0);
        BezierCurve(GraphicWavePoints, NbBezierWavePoints, Point1Bez, Point2Bez, Point3Bez, Point4Bez);
	}
	
	/// <summary>
	/// Draws the sine samples and the graphic wave as debug lines, each toggled by its own flag.
	/// </summary>
	private void DrawLines()
    {
		if (DisplaySineWaves)
		{
        	for (var i = 1; i < SineWaves.Count; i++)
        	{
            	Debug.DrawLine(SineWaves[i - 1].BaseCoord, SineWaves[i].BaseCoord);
        	}
		}
		if (DisplayGraphicWave)
		{
        	for (var i = 1; i < GraphicWavePoints.Count; i++)
        	{
            	Debug.DrawLine(GraphicWavePoints[i - 1], GraphicWavePoints[i]);
        	}
		}
        
    }
    
    /// <summary>
    /// Returns the index of the first sample with x greater than CoordX, searching WavePoints3,
    /// then WavePoints2, then WavePoints1. The index belongs to whichever list matched, so callers
    /// must tell the list apart by x. If nothing matches, the result is the last index of
    /// WavePoints1.
    /// </summary>
    public int GetIndexNextPointBezier(float CoordX)
    {
		int i = 0;
        for (i = 0; i < WavePoints3.Count; i++)
        {
            if (WavePoints3[i].x > CoordX)
            {
                break;
            }
        }
        if (i >= WavePoints3.Count)
        {
            i = 0;
            for (; i < WavePoints2.Count; i++)
            {
                if (WavePoints2[i].x > CoordX)
                {
                    break;
                }
            }
            if (i >= WavePoints2.Count)
            {
                i = 0;
                for (; i < WavePoints1.Count - 1; i++)
                {
                    if (WavePoints1[i].x > CoordX)
                    {
                        break;
                    }
                }
            }
        }
        return i;
    }
 
    public float GetYSurface(Vector3 A, Vector3 B, Vector3 C)
    {
		// The factor 30 cancels out, and the result is A.y + (C.y - A.y)(B.x - A.x)/(C.x - A.x),
		// the height of line AC at B's x. For example, A(0,0) and C(10,20) with B.x = 5 give 10. A
		// and C must differ in x, since equal values divide by zero.
		var a = ((C.x - A.x) * (B.y - A.y) - (C.y - A.y) * (B.x - A.x)) / (-(C.x - A.x) * 30);
        var Y = B.y + a*30;
        return Y;
    }
    
    /// <summary>
    /// Evaluates the cubic Bézier (1-t)³P1 + 3t(1-t)²P2 + 3t²(1-t)P3 + t³P4 at t = i/NbPoints for i
    /// from 0 to NbPoints-1. With 30 points, t steps by 1/30 and stops at 29/30. Entries are
    /// overwritten in place and the list only grows, so any entries past NbPoints keep their old
    /// values.
    /// </summary>
    void BezierCurve(List <Vector3> ListBezierPoints, int NbPoints, Vector3 Point1, Vector3 Point2, Vector3 Point3, Vector3 Point4)
    {
		float coeff;
		Vector3 Coord1;
		Vector3 Coord2;
		Vector3 Coord3;
		Vector3 Coord4;
		Vector3 Coord;
		
        for (var i = 0; i < NbPoints; i++)
        {
            coeff = 1.0f / NbPoints * i;
            Coord1 = Point1 * (Mathf.Pow((1 - coeff), 3));
            Coord2 = 3 * Point2 * coeff * (Mathf.Pow((1 - coeff), 2));
            Coord3 = 3 * Point3 * (1 - coeff) * (Mathf.Pow(coeff, 2));
            Coord4 = Point4 * (Mathf.Pow(coeff, 3));
            Coord = Coord1 + Coord2 + Coord3 + Coord4;
            if (i < ListBezierPoints.Count)
            {
            	ListBezierPoints[i] = Coord;
            }
            else
            {
            	ListBezierPoints.Add(Coord);
            }
        }

    }
        
    /// <summary>
    /// Rebuilds the four control points at x -100, -60, -20 and 20, all at the player's height with
    /// flat tangents. The sine samples are then spaced evenly over 120 units from x -100; for
    /// example, 12 samples have a step of 10, with the last at x 10. WavePoints1 to WavePoints3 are
    /// not cleared here.
    /// </summary>
    public void ReInitWave()
    {
		Point Point = new Point();
		ListPoints = new List <Point>();
		SineWaves = new List <SinePoint>();
        GraphicWavePoints = new List <Vector3>();
		Point.Coord.Set(-100, Player.VerticalPosition, 0);
		Point.Tangent.Set(1, 0, 0);
        ListPoints.Add(Point);
		Point.Coord.Set(-60, Player.VerticalPosition, 0);
		Point.Tangent.Set(1, 0, 0);
        ListPoints.Add(Point);
		Point.Coord.Set(-20, Player.VerticalPosition, 0);
		Point.Tangent.Set(1, 0, 0);
        ListPoints.Add(Point);
        Point.Coord.Set(20, Player.VerticalPosition, 0);
		Point.Tangent.Set(1, 0, 0);
        ListPoints.Add(Point);

		SinePoint sine = new SinePoint();
		for (var i = 0; i < WaveScript.mc_iSinWaveCount; i++)
		{
			sine.BaseCoord.Set(-100 + i * 120.0f / WaveScript.mc_iSinWaveCount, Player.VerticalPosition, 0);
			SineWaves.Add(sine);
		}
        var NbPoints = WaveScript.mc_iGraphicWavePointsCount;
        // The sine sample count must be at least one, or this index is -1.
        Vector3 Point1Bez = SineWaves[SineWaves.Count - 1].BaseCoord;
        Vector3 Point2Bez = SineWaves[SineWaves.Count - 1].BaseCoord + new Vector3(-10, -20, 0);
        Vector3 Point3Bez = new Vector3(SineWaves[SineWaves.Count - 1].BaseCoord.x - 10, -40, 0);
        Vector3 Point4Bez = new Vector3(SineWaves[SineWaves.Count - 1].BaseCoord.x, -60, 0);
        BezierCurve(GraphicWavePoints, NbPoints, Point1Bez, Point2Bez, Point3Bez, Point4Bez);
    }        
        
	public void Reset()
	{
		ReInitWave();
		// Resetting the velocities stops the rebuilt flat surface from moving off with the old
		// momentum.
		Velocity1 = 0;
		Velocity2 = 0;
		Velocity3 = 0;
		Velocity4 = 0;
		Angle = 0;
		MaxKeyPressed = false;
		Player.Reset();
		ItemManager.Reset();
		Wave.Reset();
	}

	public void Continue()
	{
		Player.Restart();
		MaxKeyPressed = false;
	}

	public void SetGameOver()
	{
		// Game over only clears the items; FixedUpdate stops feeding touches and player heights
		// once IsGameOver is set.
		ItemManager.DestroyAllItems();
	}

	public void MovePlayer()
	{
		Player.RestartOnWave();
	}
}
