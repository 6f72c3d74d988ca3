/*
 * Builds a mesh from a WaterLevel's sine-wave base points and graphic wave points. UpdateVertex
 * writes the points into fixed vertex blocks at two extrusion offsets. Triangulate stitches a
 * front face and a side band joining the offsets. The results go to the MeshFilter's mesh, while
 * the audio pitch follows the water height. Store open and close events stop and restart that
 * audio.
 */
using UnityEngine;

public class WaveScript : MonoBehaviour {

	/// <summary>
	/// The vertex arrays fit exactly 61 waves and 20 graphic points, which is (61*2+20)*2 +
	/// (61+20)*2 = 446 entries; larger counts in Water throw IndexOutOfRangeException.
	/// </summary>
	public const int mc_iSinWaveCount = 61;
	public const int mc_iGraphicWavePointsCount = 20;

	// Our mesh.
  	// These define the submesh of our Mesh.
  	Vector3[] Vertices = new Vector3[(mc_iSinWaveCount * 2 + mc_iGraphicWavePointsCount) * 2 + (mc_iSinWaveCount + mc_iGraphicWavePointsCount) * 2];
	Vector3[] Normals = new Vector3[(mc_iSinWaveCount * 2 + mc_iGraphicWavePointsCount) * 2 + (mc_iSinWaveCount + mc_iGraphicWavePointsCount) * 2];
	Vector2[] UV = new Vector2[(mc_iSinWaveCount * 2 + mc_iGraphicWavePointsCount) * 2 + (mc_iSinWaveCount + mc_iGraphicWavePointsCount) * 2];
	/// <summary>
	/// Room for 2000 triangles; the array is reused on every rebuild.
	/// </summary>
	int[] Triangles = new int[6000];

	public WaterLevel Water;

	public Vector3 FirstExtrusionVector = new Vector3(-5.0f, -5.0f, -5.0f);
	public Vector3 SecondExtrusionVector = new Vector3(10.0f, 10.0f, 10.0f);

	public bool IsContinue = false;

	public Vector3 GetVertices(int i)
	{

		// Returns the position from the last UpdateVertex, already shifted by an extrusion vector.
		return Vertices[i];
	}

	void Awake()
	{
		// Store events are static, so these handlers are removed again in OnDestroy.
		VirtualStoreManager.onClose += OnStoreClose;
		VirtualStoreManager.onOpen += OnStoreOpen;
	}

	void OnDestroy()
	{
		VirtualStoreManager.onClose -= OnStoreClose;
		VirtualStoreManager.onOpen -= OnStoreOpen;
	}

	public void InitWave()
	{
		Mesh mesh = GetComponent<MeshFilter>().mesh;
		if (mesh == null)
		{
			mesh = new Mesh();
		}
		GetComponent<MeshFilter>().mesh = mesh;
		UpdateVertex();
	}

	public void UpdateVertex()
	{
		Mesh mesh = GetComponent<MeshFilter>().mesh;
	    mesh.Clear();

		// With S waves and G graphic points, the blocks are laid out as follows. Indices 0 to 2S-1
		// alternate bottom and top of each wave, followed by the G points; this repeats at the
		// second offset. The side band then starts at (2S+G)*2.
		int iCount = 0;
		for (int i=0; i<Water.SineWaves.Count; i++)
		{
			// Bottoms sit at y = -60 before the offset; with the default first vector, a wave at x
			// = 12 gives (7, -65, -5).
			Vertices[iCount] = new Vector3(Water.SineWaves[i].BaseCoord.x,-60.0f, 0) + FirstExtrusionVector;
			Normals[iCount] = new Vector3(0, 0, -1.0f);
			// U spans the left third of the texture, e.g. wave 30 of 61 gives 30/183, about 0.164;
			// V is 0 at the bottom and 1 at the top.
			UV[iCount] = new Vector2((float)i/(3*Water.SineWaves.Count), 0.0f);
	    	iCount++;

	    	Vertices[iCount] = Water.SineWaves[i].BaseCoord + FirstExtrusionVector;
			Normals[iCount] = new Vector3(0, 0, -1.0f);
			UV[iCount] = new Vector2((float)i/(3*Water.SineWaves.Count), 1.0f);
	    	iCount++;
	    }
	    for (int i=0; i<Water.GraphicWavePoints.Count; i++)
		{	
			Vertices[iCount] = Water.GraphicWavePoints[i] + FirstExtrusionVector;
			Normals[iCount] = new Vector3(0, 0, -1.0f);
			UV[iCount] = new Vector2(0.33333333f, 1.0f - (float)i/(float)Water.GraphicWavePoints.Count);
			iCount++;
	        
	    }
    	for (int i=0; i<Water.SineWaves.Count; i++)
		{
			Vertices[iCount] = new Vector3(Water.SineWaves[i].BaseCoord.x,-60.0f, 0) + SecondExtrusionVector;
			Normals[iCount] = new Vector3(0, 0, -1.0f);
			UV[iCount] = new Vector2(0.33333333f + (float)i/(3*Water.SineWaves.Count), 0.0f);
	    	iCount++;

	    	Vertices[iCount] = Water.SineWaves[i].BaseCoord + SecondExtrusionVector;
			Normals[iCount] = new Vector3(0, 0, -1.0f);
			UV[iCount] = new Vector2(0.33333333f + (float)i/(3*Water.SineWaves.Count), 1.0f);
	    	iCount++;
	    }
	    for (int i=0; i<Water.GraphicWavePoints.Count; i++)
		{	
			Vertices[iCount] = Water.GraphicWavePoints[i] + SecondExtrusionVector;
			Normals[iCount] = new Vector3(0, 0, -1.0f);
			UV[iCount] = new Vector2(0.6666667f, 1.0f - (float)i/(float)Water.GraphicWavePoints.Count);
			iCount++;
	    }
    	// The side band holds only the top outline, first the wave tops, then the graphic points.
    	for (int i=0; i<Water.SineWaves.Count; i++)
		{
			Vertices[iCount] = Water.SineWaves[i].BaseCoord + FirstExtrusionVector;
			Normals[iCount] = new Vector3(0, 0, -1.0f);
			UV[iCount] = new Vector2(0.33333333f, 1.0f - (float)i/(float)Water.SineWaves.Count);
	    	iCount++;
	    }
	    for (int i=0; i<Water.GraphicWavePoints.Count; i++)
		{	
			Vertices[iCount] = Water.GraphicWavePoints[i] + FirstExtrusionVector;
			Normals[iCount] = new Vector3(0, 0, -1.0f);
			UV[iCount] = new Vector2(0.6666667f, 1.0f - (float)i/(float)Water.GraphicWavePoints.Count);
			iCount++;
	        
	    }
    	for (int i=0; i<Water.SineWaves.Count; i++)
		{
			Vertices[iCount] = Water.SineWaves[i].BaseCoord + SecondExtrusionVector;
			Normals[iCount] = new Vector3(0, 0, -1.0f);
			UV[iCount] = new Vector2(0.6666667f, 1.0f - (float)i/(float)Water.SineWaves.Count);
	    	iCount++;
	    }
	    for (int i=0; i<Water.GraphicWavePoints.Count; i++)
		{	
			Vertices[iCount] = Water.GraphicWavePoints[i] + SecondExtrusionVector;
			Normals[iCount] = new Vector3(0, 0, -1.0f);
			UV[iCount] = new Vector2(1.0f, 1.0f - (float)i/(float)Water.GraphicWavePoints.Count);
			iCount++;
	        
	    }
		
	    Triangulate();

	    // Pitch sound following the water lvl
	    PitchSound();

	    // Vertices are set before triangles, since Unity checks triangle indices against the
	    // current vertex count.
	    mesh.vertices = Vertices;
    	mesh.uv = UV;
    	mesh.normals = Normals;
    	mesh.triangles = Triangles;
	}

	public void Triangulate()
	{
		// First part where we create the two lines and we fill it witht triangles

		int iTrioCount = 0;

		// Front face: quads between consecutive waves' bottom and top vertices, two triangles
		// each. The first offset is added to the middle graphic point so both sides of the
		// comparison are in the same shifted space.
		int i = 2;
		while( Vertices[i+2].x < Water.GraphicWavePoints[Water.GraphicWavePoints.Count/2].x + FirstExtrusionVector.x && i < Water.SineWaves.Count*2-2)
		{
			Triangles[iTrioCount] = i-2;
			Triangles[iTrioCount+1] = i-1;
			Triangles[iTrioCount+2] = i;
			iTrioCount += 3;

			Triangles[iTrioCount] = i+1;
			Triangles[iTrioCount+1] = i;
			Triangles[iTrioCount+2] = i-1;
			iTrioCount += 3;

			i+=2;
		}

		// Second part where we wrap the polygon with three points

		int j = 2;
		int k = 2;
		// Joins the tops of the last two waves to the first graphic point.
		Triangles[iTrioCount] = Water.SineWaves.Count*2-3;
		Triangles[iTrioCount+1] = Water.SineWaves.Count*2-1;
		Triangles[iTrioCount+2] = Water.SineWaves.Count*2;
		iTrioCount += 3;
		while(j < Water.GraphicWavePoints.Count/2)
		{
			int iTrioSaveK = j;
			// Fans graphic points onto the top of wave S-1-k while they lie right of wave S-k,
			// then joins the tops of waves S-1-k and S-k to the fan's first point.
			while(j <= Water.GraphicWavePoints.Count/2 && Water.GraphicWavePoints[j].x > Water.SineWaves[Water.SineWaves.Count - k].BaseCoord.x)
			{
				Triangles[iTrioCount] = Water.SineWaves.Count*2 + j-1;
				Triangles[iTrioCount+1] = Water.SineWaves.Count*2-1-k*2;
				Triangles[iTrioCount+2] = Water.SineWaves.Count*2 + j-2;
				iTrioCount += 3;
				j++;
			}

			Triangles[iTrioCount] = Water.SineWaves.Count*2-1-k*2;
			Triangles[iTrioCount+1] = Water.SineWaves.Count*2-1-(k-1)*2;
			Triangles[iTrioCount+2] = Water.SineWaves.Count*2 + iTrioSaveK-2;
			iTrioCount += 3;

			k++;
		}

		// Third part where we wrap the polygon with three points

		j = 0;
		k = 2;
		// Mirrors the previous part on the wave bottoms, walking graphic points backward from the
		// last one at index 2S+G-1.
		Triangles[iTrioCount] = Water.SineWaves.Count*2-2;
		Triangles[iTrioCount+1] = Water.SineWaves.Count*2-4;
		Triangles[iTrioCount+2] = Water.SineWaves.Count*2 + Water.GraphicWavePoints.Count-1;
		iTrioCount += 3;
		while(j < Water.GraphicWavePoints.Count/2)
		{
			int iTrioSaveK = j;
			while(j < Water.GraphicWavePoints.Count/2 && Water.GraphicWavePoints[j].x > Water.SineWaves[Water.SineWaves.Count - k].BaseCoord.x)
			{
				Triangles[iTrioCount] = Water.SineWaves.Count*2 + Water.GraphicWavePoints.Count-1-j;
				Triangles[iTrioCount+1] = Water.SineWaves.Count*2-2-k*2;
				Triangles[iTrioCount+2] = Water.SineWaves.Count*2 + Water.GraphicWavePoints.Count-1-j-1;
				iTrioCount += 3;
				j++;
			}

			Triangles[iTrioCount] = Water.SineWaves.Count*2-2-(k-1)*2;
			Triangles[iTrioCount+1] = Water.SineWaves.Count*2-2-k*2;
			Triangles[iTrioCount+2] = Water.SineWaves.Count*2 + Water.GraphicWavePoints.Count-1-iTrioSaveK;
			iTrioCount += 3;

			k++;
		}

		// We close the triangles

		Triangles[iTrioCount] = Water.SineWaves.Count*2 + Water.GraphicWavePoints.Count - 1 - j;
		// Links the graphic point reached by j to the bottom and top of wave S-k.
		Triangles[iTrioCount+1] = Water.SineWaves.Count*2 - k*2;
		Triangles[iTrioCount+2] = Water.SineWaves.Count*2 + 1 - k*2;
		iTrioCount += 3;

		// Extrusion First Vector
		for (i=1; i<Water.SineWaves.Count; i++)
		{
			// Each neighbouring outline pair at the first offset and the matching pair S+G further
			// on become two triangles.
			Triangles[iTrioCount] = (Water.SineWaves.Count*2 + Water.GraphicWavePoints.Count)*2 + i-1;
			Triangles[iTrioCount+1] = (Water.SineWaves.Count*2 + Water.GraphicWavePoints.Count)*2 + Water.SineWaves.Count + Water.GraphicWavePoints.Count + i-1;
			Triangles[iTrioCount+2] = (Water.SineWaves.Count*2 + Water.GraphicWavePoints.Count)*2 + i;
			iTrioCount += 3;

			Triangles[iTrioCount] = (Water.SineWaves.Count*2 + Water.GraphicWavePoints.Count)*2 + i;
			Triangles[iTrioCount+1] = (Water.SineWaves.Count*2 + Water.GraphicWavePoints.Count)*2 + Water.SineWaves.Count + Water.GraphicWavePoints.Count + i-1;
			Triangles[iTrioCount+2] = (Water.SineWaves.Count*2 + Water.GraphicWavePoints.Count)*2 + Water.SineWaves.Count + Water.GraphicWavePoints.Count + i;
			iTrioCount += 3;
		}
		// Continues along the graphic points; i = S joins the last wave top to the first graphic
		// point.
		for (i=Water.SineWaves.Count; i<Water.SineWaves.Count+Water.GraphicWavePoints.Count; i++)
		{
			Triangles[iTrioCount] = (Water.SineWaves.Count*2 + Water.GraphicWavePoints.Count)*2 + i-1;
			Triangles[iTrioCount+1] = (Water.SineWaves.Count*2 + Water.GraphicWavePoints.Count)*2 + Water.SineWaves.Count + Water.GraphicWavePoints.Count + i-1;
			Triangles[iTrioCount+2] = (Water.SineWaves.Count*2 + Water.GraphicWavePoints.Count)*2 + i;
			iTrioCount += 3;

			Triangles[iTrioCount] = (Water.SineWaves.Count*2 + Water.GraphicWavePoints.Count)*2 + i;
			Triangles[iTrioCount+1] = (Water.SineWaves.Count*2 + Water.GraphicWavePoints.Count)*2 + Water.SineWaves.Count + Water.GraphicWavePoints.Count + i-1;
			Triangles[iTrioCount+2] = (Water.SineWaves.Count*2 + Water.GraphicWavePoints.Count)*2 + Water.SineWaves.Count + Water.GraphicWavePoints.Count + i;
			iTrioCount += 3;
		}
		// Zeroing the tail turns leftover indices from a longer earlier rebuild into degenerate
		// triangles on vertex 0 that draw nothing.
		System.Array.Clear(Triangles, iTrioCount, Triangles.Length - iTrioCount);
	}

	void PitchSound()
	{
		// Maps the height of ListPoints[3] between the min and max levels onto a pitch from 0.5 to
		// 3.0; with levels 0 and 10, a height of 5 gives 1.75.
		GetComponent<AudioSource>().pitch = 0.5f + (Water.ListPoints[3].Coord.y - Water.MinWaterLevel)/(Water.MaxWaterLevel - Water.MinWaterLevel) * 2.5f;
	}

	public void ScaleGameOver()
	{
		animation.Play();

	}

	public void Reset()
	{
		transform.position = new Vector3(0,0,0);
		transform.localScale = new Vector3(1,1,1);
	}

	public void Continue()
	{
		// Only when IsContinue is set does Water continue and the transform return to the origin
		// at unit scale.
		if(IsContinue)
		{
			Water.Continue();
			Reset();
		}
	}

	public void MovePlayer()
	{
		Water.MovePlayer();
	}

	void OnStoreClose()
	{
		GetComponent<AudioSource>().Play();
	}

	void OnStoreOpen()
	{
		GetComponent<AudioSource>().Stop();
	}
}
