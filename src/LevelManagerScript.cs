/*
 * Holds tables for ten levels and tracks the current level index, keeping the first instance to
 * wake in a static field for CurrentStartLevel. InitLevel must run before the getters: it sets the
 * start level, makes it current and builds the tables. The getters index those tables with Level,
 * so Level must stay between 0 and 9. Restart and NextLevel move between levels, and loading scene
 * 0 or 1 clears the start level.
 */
using UnityEngine;

public class LevelManagerScript : MonoBehaviour
{
	private static LevelManagerScript ms_oInstance = null;

	private int[,] DifficultyByLevel;
	private int[] TimeValueItemsByLevel;
	private int[] ScoreToBonus;
	private int[,] MalusItems;
	private int Level=-1;
	private int StartLevel=-1;
	private float[] TiltLevel;
	private float[,] ScaleBackgroundPlan;
	private float[,] HeightBackgroundPlan;
	private bool[] PlacardAnimated;

	public static int CurrentStartLevel
	{
		get 
		{
			if (ms_oInstance != null)
				return ms_oInstance.StartLevel;
			else
				return -1;
		}
	}

	private void Awake()
	{
		if (ms_oInstance == null)
		{
			ms_oInstance = this;
		}
	}
	
	private void OnLevelWasLoaded(int a_iLevel)
	{
		if (a_iLevel == 0 || a_iLevel == 1)
		{
			StartLevel = -1; //reset
		}
	}
	
	public void InitLevel (int IndexLevel)
	{
		StartLevel = IndexLevel;
		Restart ();

		/* 0 -> Easy (Big) ; 1 -> Medium (Big + small); 2 -> Hard (Small) */
		DifficultyByLevel = new int[,]
		   {
			{100,0,0},{50,50,0},{25,75,0},{0,100,0},{0,100,0},{0,100,0},{0,100,0},{0,75,25},{0,50,50},{0,0,100}};

		// Rows are levels and columns are background plans, read by GetScalePlan and
		// GetHeightPlan.
		ScaleBackgroundPlan = new float[,]{{120.0f,120.0f,120.0f,150.0f,180.0f,50.0f},
											{120.0f,120.0f,120.0f,150.0f,150.0f,50.0f},
											{100.0f,100.0f,100.0f,150.0f,150.0f,50.0f},
											{135.0f,135.0f,125.0f,150.0f,150.0f,50.0f},
											{100.0f,100.0f,100.0f,150.0f,150.0f,50.0f},
											{100.0f,100.0f,100.0f,150.0f,150.0f,30.0f},
											{100.0f,100.0f,100.0f,150.0f,150.0f,30.0f},
											{100.0f,100.0f,100.0f,150.0f,150.0f,30.0f},
											{100.0f,100.0f,100.0f,150.0f,150.0f,30.0f},
											{100.0f,100.0f,100.0f,150.0f,150.0f,30.0f}	};
		HeightBackgroundPlan = new float[,]{{-2.25f,-2.25f,7.4f,10.6f,15.0f,-1.7f},
											{-4.75f,-4.75f,-50.0f,13.5f,15.0f,9.0f},
											{-2.55f,-2.55f,-5.85f,-18.0f,15.0f,-6.0f},
											{29.0f,13.65f,24.0f,1.5f,15.0f,-2.0f},
											{-2.6f,-2.6f,-3.33f,-11.9f,15.0f,-2.0f},
											{-4.75f,-4.75f,-50.0f,13.5f,15.0f,30.0f},
											{-4.75f,-4.75f,-50.0f,13.5f,15.0f,30.0f},
											{-4.75f,-4.75f,-50.0f,13.5f,15.0f,30.0f},
											{-4.75f,-4.75f,-50.0f,13.5f,15.0f,30.0f},
											{-4.75f,-4.75f,-50.0f,13.5f,15.0f,30.0f}	};

		// Added to every plan height except column 4, after which column 5 drops another 6.5.
		// Example: level 0 column 5 ends at -1.7 - 6.25 - 6.5 = -14.45, while column 4 stays 15.0.
		float[] HeightCastleModification = {-6.25f,-6.25f,-6.25f,-7.8f,-9.4f,-6.25f,-6.25f,-6.25f,-6.25f,-6.25f};

		//Castle
		for (int i=0;i<10;i++)
		{
			for (int j=0;j<6;j++)
			{
				if (j!=4)
				{
				HeightBackgroundPlan[i,j] = HeightBackgroundPlan[i,j] + HeightCastleModification[i];
				}
			}
		}

		//Placard
		for (int i=0;i<10;i++)
		{
			HeightBackgroundPlan[i,5] = HeightBackgroundPlan[i,5] - 6.5f;
		}


		TimeValueItemsByLevel = new int[]{5,5,5,5,5,5,5,5,5,5};
		TiltLevel = new float[]{0.0f,5.0f,0.0f,0.0f,0.0f,0.0f,0.0f,0.0f,0.0f,0.0f};
		ScoreToBonus = new int[]{200,200,200,200,200,200,200,200,200,200};

		PlacardAnimated = new bool[] {false,false,false,false,false,false,true ,true ,true ,false};
	}

	public int GetIndexDifficultyPattern(int LevelPattern)
	{
		// Rand runs from 0 to 99, and each row holds percentages that sum to 100. LevelPattern
		// picks the row directly, not Level. Example: row 1, {50,50,0}, gives 0 for Rand under 50
		// and 1 otherwise, never 2.
		int Rand = Random.Range(0, 100);
		if (Rand<DifficultyByLevel[LevelPattern,0])
			return 0;
		else if (Rand<DifficultyByLevel[LevelPattern,0]+DifficultyByLevel[LevelPattern,1])
			return 1;
		else
			return 2;

	}


	public int GetTimeValueItems()
	{
		return TimeValueItemsByLevel[Level];
	}

	public float GetTiltLevel()
	{
		return TiltLevel[Level];	
	}

	public int GetScoreToBonus()
	{
				return ScoreToBonus [Level];
	}

	public float GetScalePlan(int IndexPlan){
		return ScaleBackgroundPlan[Level,IndexPlan];
	}
	
	public float GetHeightPlan(int IndexPlan){
		return HeightBackgroundPlan[Level,IndexPlan];
	}

	public int GetCurrentLevel()
	{
		return Level;
	}

	public void Restart () 
	{
		// Goes back to the level passed to InitLevel.
		Level = StartLevel;
	}
	
	public void NextLevel () 
	{
		Level++;
	}


	public bool GetPlacardAnimated()
	{
		return PlacardAnimated[Level];
	}

}
