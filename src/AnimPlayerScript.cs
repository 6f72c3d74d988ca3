using UnityEngine;

public class AnimPlayerScript : MonoBehaviour {
	public int FirstFrame;
	public int LastFrame;

	public int uvAnimationTileX = 12; //Here you can place the number of columns of your sheet
	public int uvAnimationTileY = 1; //Here you can place the number of rows of your sheet
	public float framesPerSecond = 10.0f; 	//Here you can place the speed of your animation

     // Use this boolean to make play your animation loop or just once
     public bool loop = true;
	 
	 public int FirstIndex;
     public int Index = 0;
	 float StartTime = 0;

	// Use this for initialization
	void Start () {
		
		ReInitAnim();
	}
	
   void Update()
    {
 
		// Zero means unset, so the whole sheet is used: 12 columns by 1 row gives 12.
		if( LastFrame == 0 )
			LastFrame = (uvAnimationTileX * uvAnimationTileY);

        // calculate index
        Index = (int)((Time.time - StartTime) * framesPerSecond) + FirstIndex;
 
	 	// Wraps over LastFrame - FirstFrame frames, so the two must differ. With 0 and 12, elapsed
	 	// index 14 shows frame 2.
	 	if (loop)
			Index = Index % (LastFrame - FirstFrame) ;
		else
			Index = Mathf.Clamp(Index, 0, LastFrame - FirstFrame - 1) ;
        SetFrameAtIndex(Index);
    }

	void SetFrameAtIndex(int Index)
	{
		
		// Column is the remainder and row the integer quotient: sheet frame 14 on 12 columns is
		// column 2, row 1.
		float uIndex = (Index+FirstFrame) % uvAnimationTileX;
        float vIndex = (Index+FirstFrame) / uvAnimationTileX;
 
        // size of every tile
        Vector2 size = new Vector2(1.0f / uvAnimationTileX, 1.0f / uvAnimationTileY);
 
        // split into horizontal and vertical index
        Vector2 offset = new Vector2(uIndex * size.x, vIndex * size.y);
 
        // build offset
        // v coordinate is the bottom of the image in opengl so we need to invert.
        Mesh mesh = transform.GetChild(0).GetComponent<MeshFilter>().mesh;
		// Corner order must match the vertex order of the child's mesh.
		Vector2[] uv = new Vector2[] {
			new Vector2(offset.x, offset.y + size.y),
			offset + size,
			offset ,
			new Vector2(offset.x + size.x, offset.y )
 		};
		mesh.uv = uv;
	
	}

	public void SetAtLastFrame()
	{
		SetFrameAtIndex(LastFrame - FirstFrame - 1);
	}

	public void ReInitAnim()
	{
		StartTime = Time.time;
		Index = 0;
		// Runs once now so the first frame shows without waiting for the next Update.
		Update();
	}
}
