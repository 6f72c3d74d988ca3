/*
 * Holds a per-level table of small and big scenery elements and answers questions about it: which
 * element to spawn, where its frames start and end in a shared frame sequence, how big a grid
 * those frames need, whether it animates and which sound it plays. Init must run first, because it
 * reads the current level once into Level, builds the table and loads each element's audio clips
 * from Resources. Elements are addressed by one global index in which a level's small entries come
 * first and its big entries follow, so every getter splits an index at the small list's count.
 * Frame positions are running sums that start at the level's base frame and give each element one
 * frame plus its extra texture frames.
 */
using UnityEngine;
using System.Collections.Generic;

public class ElementManagerScript : MonoBehaviour {

	/// <summary>
	/// Found on the main camera in Init; GetIsAnimatedTexture asks it for the level on every call.
	/// </summary>
	private LevelManagerScript LevelManager;

	/// <summary>
	/// Base frame per level, indexed like the table's first dimension; every frame position
	/// computed below starts counting from it.
	/// </summary>
	private int[] FirstFrameElementsLevel;

	// 0 small, 1 big
	public struct ElementStruct
	{
		/// <summary>
		/// Extra frames of the second texture; in the running sums over earlier elements it counts
		/// only when Animated is set and NbTextures is 2 or 3.
		/// </summary>
		public int SecondTextureLastFrame;
		/// <summary>
		/// Extra frames of the third texture; in the running sums over earlier elements it counts
		/// only when Animated is set and NbTextures is 3.
		/// </summary>
		public int ThirdTextureLastFrame;
		public bool Animated;
		public int NbTextures;
		
		/// <summary>
		/// Cumulative upper bound out of 100, rising through each list and ending at 100: an entry
		/// is picked when the roll is below its value but not below the previous entry's, so
		/// thresholds 20, 60 and 100 give 20%, 40% and 40%.
		/// </summary>
		public int Proba;
		public string SoundsFolder;
		/// <summary>
		/// Filled by Init from SoundsFolder; stays null when no folder is set, which makes
		/// GetRandomSound return null.
		/// </summary>
		public List<AudioClip> Sounds;
		
	}
	
	/// <summary>
	/// Indexed [level, size] with size 0 for small and 1 for big; the first dimension takes the
	/// value from GetCurrentLevel directly, so that value must be 0 to 4.
	/// </summary>
	private List<ElementStruct>[,] AssociationLevelElements;
	private int Level;

	// Use this for initialization
	public void Init () 
	{
		LevelManager = Camera.main.GetComponent<LevelManagerScript>();
		// Level is read only here, so every getter except GetIsAnimatedTexture keeps using the
		// level that was current when Init ran.
		Level = LevelManager.GetCurrentLevel();

		// Level, small or big
		AssociationLevelElements = new List<ElementStruct>[5,2] 
		{
			// LEVEL 1
			{ 
				// SMALL
				new List<ElementStruct>(
				                        new ElementStruct[] 
				{ 
					new ElementStruct { NbTextures = 1, Proba = 50},
					new ElementStruct { NbTextures = 1, Proba = 100}
				}),
				// BIG
				new List<ElementStruct>(
				                        new ElementStruct[] 
				                        { 
					new ElementStruct { NbTextures = 1, Proba = 20, SoundsFolder = "Sounds/Level1/House"},
					new ElementStruct { Animated = true, NbTextures = 3, SecondTextureLastFrame = 2, ThirdTextureLastFrame = 3, Proba = 60, SoundsFolder = "Sounds/Level1/Sheep"},
					new ElementStruct { Animated = true, NbTextures = 2, SecondTextureLastFrame = 3, Proba = 100, SoundsFolder = "Sounds/Level1/Sheep"}
				})
			},
			// LEVEL 2
			{ 
				// SMALL
				new List<ElementStruct>(
				                        new ElementStruct[] 
				                        {
					new ElementStruct { NbTextures = 1, Proba = 90},
					new ElementStruct { NbTextures = 1, Proba = 100}
				}),
				// BIG
				new List<ElementStruct>(
				                        new ElementStruct[] 
				                        {
					new ElementStruct { NbTextures = 1, Proba = 40},
					new ElementStruct { NbTextures = 1, Proba = 80},
					new ElementStruct { NbTextures = 1, Proba = 100}
				})
			},
			// LEVEL 3
			
			{ 
				// SMALL
				new List<ElementStruct>(
				                        new ElementStruct[] 
				                        {
					new ElementStruct { NbTextures = 1, Proba = 50},
					new ElementStruct { NbTextures = 1, Proba = 100}
				}),
				// BIG
				new List<ElementStruct>(
				                        new ElementStruct[] 
				                        {
					new ElementStruct { NbTextures = 1, Proba = 30, SoundsFolder = "Sounds/Level4/Elephant"},
					new ElementStruct { NbTextures = 1, Proba = 40, SoundsFolder = "Sounds/Level1/House"},
					new ElementStruct { Animated = true, NbTextures = 3, SecondTextureLastFrame = 2, ThirdTextureLastFrame = 4, Proba = 70, SoundsFolder = "Sounds/Level3/Rhino"},
					new ElementStruct { Animated = true, NbTextures = 3, SecondTextureLastFrame = 2, ThirdTextureLastFrame = 3, Proba = 100, SoundsFolder = "Sounds/Level4/Hippo"}
				})
			},
			// LEVEL 4
			{ 
				// SMALL
				new List<ElementStruct>(
				                        new ElementStruct[] 
				                        {
					new ElementStruct { NbTextures = 1, Proba = 40, SoundsFolder = "Sounds/Level4/Palmier"},
					new ElementStruct { NbTextures = 1, Proba = 80, SoundsFolder = "Sounds/Level4/Palmier"},
					new ElementStruct { NbTextures = 1, Proba = 100, SoundsFolder = "Sounds/Level4/Monkey"}
				}),
				// BIG
				new List<ElementStruct>(
				                        new ElementStruct[] 
				                        {
					new ElementStruct { NbTextures = 1, Proba = 40, SoundsFolder = "Sounds/Level4/Elephant"},
					new ElementStruct { NbTextures = 1, Proba = 65, SoundsFolder = "Sounds/Level4/Panda"},
					new ElementStruct { NbTextures = 1, Proba = 75, SoundsFolder = "Sounds/Level4/Monkey"},
					new ElementStruct { Animated = true, NbTextures = 3, SecondTextureLastFrame = 2, ThirdTextureLastFrame = 3, Proba = 100, SoundsFolder = "Sounds/Level4/Hippo"}
				})
			},
			// TEST
			{ 
				// SMALLs
				new List<ElementStruct>(
				                        new ElementStruct[] 
				                        {
					new ElementStruct { NbTextures = 1, Proba = 20, SoundsFolder = "Sounds/Level5/Truck"},
					new ElementStruct { NbTextures = 1, Proba = 40, SoundsFolder = "Sounds/Level5/Truck"},
					new ElementStruct { NbTextures = 1, Proba = 60, SoundsFolder = "Sounds/Level5/Car"},
					new ElementStruct { NbTextures = 1, Proba = 80, SoundsFolder = "Sounds/Level5/Car"},
					new ElementStruct { NbTextures = 1, Proba = 100, SoundsFolder = "Sounds/Level5/Car"},
				}),
				// BIGS
				new List<ElementStruct>(
				                        new ElementStruct[] 
				{
					new ElementStruct { NbTextures = 1, Proba = 33, SoundsFolder = "Sounds/Level1/House"},
					new ElementStruct { NbTextures = 1, Proba = 66, SoundsFolder = "Sounds/Level1/House"},
					new ElementStruct { NbTextures = 1, Proba = 100, SoundsFolder = "Sounds/Level1/House"},
				})
			}
		};

		for(int i = 0; i < 5; i++)
		{
			for(int j = 0; j < 2; j++)
			{
				for(int k = 0; k < AssociationLevelElements[i,j].Count; k++)
				{			
					if(AssociationLevelElements[i,j][k].SoundsFolder != null)
					{					
						// ElementStruct is a value type and the list indexer returns a copy, so
						// the clips are put on a local copy and written back by the assignment
						// below; without that write-back the stored entry would keep Sounds null.
						ElementStruct el = AssociationLevelElements[i,j][k];
						
						// LoadAll returns every AudioClip under that Resources path, and it is
						// called again for each entry naming the same folder.
						Object[] Sounds = Resources.LoadAll(AssociationLevelElements[i,j][k].SoundsFolder, typeof(AudioClip));
						el.Sounds = new List<AudioClip>();
						for(int l = 0; l < Sounds.Length; l++) 
						{
							el.Sounds.Add(Sounds[l] as AudioClip);
						}
						
						AssociationLevelElements[i,j][k] = el;
					}
				}
				
				
			}
		}
		// Fixed base frames for the five levels; they are looked up with Level, so the array must
		// keep one value per table row.
		FirstFrameElementsLevel = new int[5] { 14, 14, 14, 14, 20};

	}
	
	
	/// <summary>
	/// Picks an element by a weighted roll and returns its global index. Random.Range(0, 100) gives
	/// 0 to 99, and the loop stops at the first entry whose cumulative Proba is above the roll; it
	/// ends only because each list's last threshold is 100. Example for level index 0, big, roll
	/// 45: 45 is not below 20 but is below 60, so index is 1 and the result is 2 small entries plus
	/// 1, which is 3.
	/// </summary>
	public int GetIndexTexture(bool Big)
	{
		
		bool Find = false;
		
		int Proba = Random.Range(0, 100);
		int index = 0;
		int side = 0;
		if(Big)
			side = 1;
		
		while(!Find)
		{
			if(Proba < AssociationLevelElements[Level, side][index].Proba)
			{
				Find = true;
			}
			else
			{
				index++;
			}
			
		}
		if(Big)
		{
			return AssociationLevelElements[Level,0].Count + index; // Big textures are behind small ones
		}
		else return index;
		
	}
	
	public int GetFirstFrameElementsLevel()
	{
		return FirstFrameElementsLevel[Level];
	}
	
	/// <summary>
	/// Returns the frame where element Index starts by summing, over every element with a lower
	/// global index, one frame plus its second and third texture frames when it is animated.
	/// Example for level index 0 and Index 4: base 14, plus 1 for each of the two small entries and
	/// for the house, plus 2 + 3 + 1 for the three-texture sheep, gives 23.
	/// </summary>
	public int GetFirstTextureFrame(int Index)
	{
		int Ret = FirstFrameElementsLevel[Level];
		for(int i = 0; i < Index; i++)
		{
			// Global indexes below the small count are small entries; the rest map into the big
			// list by subtracting that count.
			if(i < AssociationLevelElements[Level, 0].Count)
			{
				if(AssociationLevelElements[Level,0][i].Animated)
				{
					switch(AssociationLevelElements[Level, 0][i].NbTextures)
					{
					case 2:
						Ret += AssociationLevelElements[Level, 0][i].SecondTextureLastFrame;
						break;
					case 3:
						Ret += AssociationLevelElements[Level, 0][i].SecondTextureLastFrame;
						Ret += AssociationLevelElements[Level, 0][i].ThirdTextureLastFrame;
						break;
					}
				}
				
				
			}
			else
			{
				if(AssociationLevelElements[Level, 1][i - AssociationLevelElements[Level, 0].Count].Animated)
				{
					switch(AssociationLevelElements[Level, 1][i - AssociationLevelElements[Level, 0].Count].NbTextures)
					{
					case 2:
						Ret += AssociationLevelElements[Level, 1][i - AssociationLevelElements[Level, 0].Count].SecondTextureLastFrame;
						break;
					case 3:
						Ret += AssociationLevelElements[Level, 1][i - AssociationLevelElements[Level, 0].Count].SecondTextureLastFrame;
						Ret += AssociationLevelElements[Level, 1][i - AssociationLevelElements[Level, 0].Count].ThirdTextureLastFrame;
						break;
					}
				}
				
			}
			Ret++; // SKIP first frame
		}
		
		return Ret;
	}
	
	/// <summary>
	/// Takes the same running sum over earlier elements as GetFirstTextureFrame, then adds this
	/// element's own SecondTextureLastFrame and one more frame, without checking Animated. Level
	/// index 0, Index 3: prefix 14 + 1 + 1 + 1 = 17, plus 2, plus 1, gives 20.
	/// </summary>
	public int GetSecondTextureLastFrame(int Index)
	{
		int Ret = FirstFrameElementsLevel[Level];
		for(int i = 0; i < Index; i++)
		{
			if(i < AssociationLevelElements[Level, 0].Count)
			{
				if(AssociationLevelElements[Level, 0][i].Animated)
				{
					switch(AssociationLevelElements[Level, 0][i].NbTextures)
					{
					case 2:
						Ret += AssociationLevelElements[Level, 0][i].SecondTextureLastFrame;
						break;
					case 3:
						Ret += AssociationLevelElements[Level, 0][i].SecondTextureLastFrame;
						Ret += AssociationLevelElements[Level, 0][i].ThirdTextureLastFrame;
						break;
					}
				}
				Ret++; // SKIP first frame
				
			}
			else
			{
				if(AssociationLevelElements[Level, 1][i - AssociationLevelElements[Level, 0].Count].Animated)
				{
					switch(AssociationLevelElements[Level, 1][i - AssociationLevelElements[Level, 0].Count].NbTextures)
					{
					case 2:
						Ret += AssociationLevelElements[Level, 1][i - AssociationLevelElements[Level, 0].Count].SecondTextureLastFrame;
						break;
					case 3:
						Ret += AssociationLevelElements[Level, 1][i - AssociationLevelElements[Level, 0].Count].SecondTextureLastFrame;
						Ret += AssociationLevelElements[Level, 1][i - AssociationLevelElements[Level, 0].Count].ThirdTextureLastFrame;
						break;
					}
				}
				Ret++; // SKIP first frame
			}
			
		}
		// The element itself is looked up with the same small-then-big split as the loop.
		if(Index < AssociationLevelElements[Level, 0].Count)
		{
			Ret += AssociationLevelElements[Level, 0][Index].SecondTextureLastFrame;
		}
		else
		{
			Ret += AssociationLevelElements[Level, 1][Index - AssociationLevelElements[Level, 0].Count].SecondTextureLastFrame;
		}
		Ret++; // SKIP first frame of the last texture
		return Ret;
		
	}
	
	/// <summary>
	/// Same as GetSecondTextureLastFrame, but also adds ThirdTextureLastFrame when the element has
	/// more than two textures. Level index 0, Index 3: 17 + 2 + 3 + 1 = 23, the same frame
	/// GetFirstTextureFrame gives for Index 4.
	/// </summary>
	public int GetThirdTextureLastFrame(int Index)
	{
		int Ret = FirstFrameElementsLevel[Level];
		for(int i = 0; i < Index; i++)
		{
			if(i < AssociationLevelElements[Level, 0].Count)
			{
				if(AssociationLevelElements[Level, 0][i].Animated)
				{
					switch(AssociationLevelElements[Level, 0][i].NbTextures)
					{
					case 2:
						Ret += AssociationLevelElements[Level, 0][i].SecondTextureLastFrame;
						break;
					case 3:
						Ret += AssociationLevelElements[Level, 0][i].SecondTextureLastFrame;
						Ret += AssociationLevelElements[Level, 0][i].ThirdTextureLastFrame;
						break;
					}
				}
				Ret++; // SKIP first frame
				
			}
			else
			{
				if(AssociationLevelElements[Level, 1][i - AssociationLevelElements[Level, 0].Count].Animated)
				{
					switch(AssociationLevelElements[Level, 1][i - AssociationLevelElements[Level, 0].Count].NbTextures)
					{
					case 2:
						Ret += AssociationLevelElements[Level, 1][i - AssociationLevelElements[Level, 0].Count].SecondTextureLastFrame;
						break;
					case 3:
						Ret += AssociationLevelElements[Level, 1][i - AssociationLevelElements[Level, 0].Count].SecondTextureLastFrame;
						Ret += AssociationLevelElements[Level, 1][i - AssociationLevelElements[Level, 0].Count].ThirdTextureLastFrame;
						break;
					}
				}
				Ret++; // SKIP first frame
			}
			
		}
		if(Index < AssociationLevelElements[Level, 0].Count)
		{
			Ret += AssociationLevelElements[Level, 0][Index].SecondTextureLastFrame;
			if(AssociationLevelElements[Level, 0][Index].NbTextures > 2)
			{
				Ret += AssociationLevelElements[Level, 0][Index].ThirdTextureLastFrame;
			}
		}
		else
		{
			Ret += AssociationLevelElements[Level, 1][Index - AssociationLevelElements[Level, 0].Count].SecondTextureLastFrame;
			if(AssociationLevelElements[Level, 1][Index - AssociationLevelElements[Level, 0].Count].NbTextures > 2)
			{
				Ret += AssociationLevelElements[Level, 1][Index - AssociationLevelElements[Level, 0].Count].ThirdTextureLastFrame;
			}
		}
		Ret++; // SKIP first frame of the last texture
		return Ret;
		
	}
	
	/// <summary>
	/// Counts every frame of the level, that is the base plus one per element plus the texture
	/// frames of animated elements, and returns a near-square grid that holds them as {columns,
	/// lines}.
	/// </summary>
	public int[] GetNbFramesTexture()
	{
		int Ret = FirstFrameElementsLevel[Level];

		for(int i = 0; i < 2; i++ ) 
		{
			for( int j = 0; j < AssociationLevelElements[Level, i].Count; j++ ) 
			{
				if(AssociationLevelElements[Level, i][j].Animated)
				{

				switch(AssociationLevelElements[Level, i][j].NbTextures)
				{
				case 2:
					Ret += AssociationLevelElements[Level, i][j].SecondTextureLastFrame;
					break;
				case 3:
					Ret += AssociationLevelElements[Level, i][j].SecondTextureLastFrame;
					Ret += AssociationLevelElements[Level, i][j].ThirdTextureLastFrame;
					break;
				}
				}
				Ret++; // SKIP first frame
				
			}
		}
		// Columns grow by one once the total passes Sqrt squared and lines grow by one once it
		// also passes Sqrt squared plus Sqrt, so columns times lines is never below Ret. Level
		// index 0: 14 + 2 + 1 + 6 + 4 = 27, Sqrt is 5, 27 > 25 gives 6 columns, 27 ≤ 30 keeps 5
		// lines, and 30 cells hold 27 frames.
		int Sqrt = (int) Mathf.Sqrt(Ret);
		
		int ColumnToSetSquare = Sqrt;
		int LineToSetSquare = Sqrt;
		
		if(Ret > (Sqrt * Sqrt))
		{
			ColumnToSetSquare ++;
		}
			
			if(Ret > (Sqrt * Sqrt) + Sqrt)
			{
				LineToSetSquare ++;
			}

					
		return new int[2] { ColumnToSetSquare, LineToSetSquare};
	}
	
	/// <summary>
	/// Reads the level from LevelManager on each call instead of using the Level stored by Init.
	/// </summary>
	public bool GetIsAnimatedTexture(int Index)
	{
		int TestLevel = LevelManager.GetCurrentLevel();

		if(Index < AssociationLevelElements[TestLevel, 0].Count)
		{
			return AssociationLevelElements[TestLevel, 0][Index].Animated;
			
		}
		
		return AssociationLevelElements[TestLevel, 1][Index - AssociationLevelElements[TestLevel, 0].Count].Animated;
	}
	
	/// <summary>
	/// Returns the integer texture count widened to float, the type ElementScript.NbTextures uses.
	/// </summary>
	public float GetNbTextures(int Index)
	{
		if(Index < AssociationLevelElements[Level, 0].Count)
		{
			return AssociationLevelElements[Level, 0][Index].NbTextures;
		}
		
		return AssociationLevelElements[Level, 1][Index - AssociationLevelElements[Level, 0].Count].NbTextures;
	}
	
	/// <summary>
	/// Picks a clip uniformly, since the integer Random.Range excludes its upper bound; returns
	/// null for an element whose Sounds was never loaded.
	/// </summary>
	public AudioClip GetRandomSound(int Index)
	{
		if(Index < AssociationLevelElements[Level, 0].Count)
		{
			if(AssociationLevelElements[Level, 0][Index].Sounds != null)
			{
				int rand = Random.Range(0, AssociationLevelElements[Level, 0][Index].Sounds.Count);
				return AssociationLevelElements[Level, 0][Index].Sounds[rand];
			}
			
			
		}
		else
		{
			if(AssociationLevelElements[Level, 1][Index - AssociationLevelElements[Level, 0].Count].Sounds != null)
			{
				int rand = Random.Range(0, AssociationLevelElements[Level, 1][Index - AssociationLevelElements[Level, 0].Count].Sounds.Count);
				return AssociationLevelElements[Level, 1][Index - AssociationLevelElements[Level, 0].Count].Sounds[rand];
			}
		}
		return null;
	}

	
}
