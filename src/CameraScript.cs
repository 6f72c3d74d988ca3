/*
 * Builds and scrolls a five-layer parallax background for the camera object and drives its music.
 * InitCameraScript loads the textures for the current level. It creates four textured quads per
 * layer plus a placard object, then starts the looping game music. MoveBackground is meant to run
 * after it, once per frame: it shifts every layer by its own speed, wraps quads that leave on the
 * left and counts distance. Reset, SetGameOver and Continue put the layout back or swap the clip
 * through PlayMusic, while static store events change the volume and level loads toggle the
 * in-game flag.
 */
using UnityEngine;
using System.Collections.Generic;


/// <summary>
/// Relies on an AudioSource, a LevelManagerScript and an OpenCloseStore on the same object, each
/// fetched with GetComponent when used.
/// </summary>
public class CameraScript : MonoBehaviour 
{
    /// <summary>
    /// Gestionnaire de niveaux
    /// </summary>
    public LevelManagerScript LevelManager;

    /// <summary>
    /// Liste des plans de l'arriere plan
    /// </summary>
    public List<List<GameObject>> Plans;
    public float AngleMoveCloud;
    /// <summary>
    /// Distance parcourue
    /// </summary>
    public float Distance;

    /// <summary>
    /// Vitesses des plans de l'arriere plan
    /// </summary>
    public float[] PlanSpeed = { 1, 1, 0.85f, 0.5f, 0.25f };

    /// <summary>
    /// Index de chaque texture
    /// </summary>
    public List<int> TabTextureOrder;

    /// <summary>
    /// Rotation de la camera
    /// </summary>
    public float SpeedRotation = 1f;

    /// <summary>
    /// Angle de la camera
    /// </summary>
    public float Angle = 5f;

    /// <summary>
    /// Rayon de rotation de la camera
    /// </summary>
    public float Radius = 5f;

    /// <summary>
    /// Largeur de la zone de depart de la camera
    /// </summary>
    public float WidthScreen = 225f;

    /// <summary>
    /// Vitesse de defilement du decor
    /// </summary>
    public float MoveSpeed = 5f;

    public Vector3 LastPosition = new Vector3(0, 0, 0);


    /// <summary>
    /// Pancarte
    /// </summary>
    private GameObject Placard;
    /// <summary>
    /// Texture loaded from the current level's folder and assigned to the placard material.
    /// </summary>
    private Texture2D PlacardTexture;

    /// <summary>
    /// Per-layer x threshold filled in InitCameraScript. Layers 0 to 3 use -scale-30 and layer 4
    /// uses -scale-10, so with scale 100 a layer 0 quad wraps at x = -130, one full quad width left
    /// of its start at -30.
    /// </summary>
    private List<float> EndX;

    /// <summary>
    /// Postion en Z de la pancarte
    /// </summary>
    public float[] PlacardZ = { 40, 40, 40, 30, 30 };


    /// <summary>
    /// Musique de menu
    /// </summary>
    private AudioClip MenuMusic;

    /// <summary>
    /// Musique du jeu
    /// </summary>
    private AudioClip Music;

    /// <summary>
    /// Son de game over
    /// </summary>
    private AudioClip GameOverSound;

    /// <summary>
    /// Vitesse courante
    /// </summary>
    public float CurrentMoveSpeed;

    /// <summary>
    /// Fonction de retour la vitesse courante de l'element
    /// </summary>
    /// <param name="a_iIndex">Index de l'element</param>
    public float GetCurrentPlanSpeed(int a_iIndex)
    {
        // Multiplies the layer factor by the shared speed. With CurrentMoveSpeed 10 this gives 10
        // units per second for layers 0 and 1, 8.5 for layer 2 and 2.5 for layer 4. a_iIndex must
        // be 0 to 4 because PlanSpeed has five entries.
        return PlanSpeed[a_iIndex] * CurrentMoveSpeed;
    }

    void Awake()
    {
        // The store events are static, so subscribing here ties this component's music volume to
        // the store opening and closing for as long as it lives.
        VirtualStoreManager.onClose += new VirtualStoreManager.VirtualStoreManagerHandler(this.OnStoreClose);
        VirtualStoreManager.onOpen += new VirtualStoreManager.VirtualStoreManagerHandler(this.OnStoreOpen);
    }

    void OnDestroy()
    {
        // Removing with a freshly built delegate works because delegates compare by target and
        // method; without this the static events would keep calling a destroyed component.
        VirtualStoreManager.onClose -= new VirtualStoreManager.VirtualStoreManagerHandler(this.OnStoreClose);
        VirtualStoreManager.onOpen -= new VirtualStoreManager.VirtualStoreManagerHandler(this.OnStoreOpen);
    }

	void OnLevelWasLoaded (int level)
	{
        // Level index 1 switches to the menu music and strips in-game objects from the camera's
        // children; any other level only sets InGame.
        if (level == 1)
        {
            // Only while the component is still enabled is the menu music started and the
            // component disabled, so another load of level 1 does not restart the clip.
            if (this.enabled)
            {
                PlayMusic(MenuMusic, true);
                this.enabled = false;
            }

            this.transform.rotation = Quaternion.identity;

            for (int i = 0; i < this.transform.GetChildCount(); i++)
            {
                // Destroy is deferred to the end of the frame, so GetChild(i) still returns the
                // same object for the Remove call below and the child count does not shrink during
                // the loop.
                if (this.transform.GetChild(i).tag == "Bonus" || this.transform.GetChild(i).tag == "HUD" || this.transform.GetChild(i).tag == "Pause" )
                {
                    Destroy(this.transform.GetChild(i).gameObject);

                    this.GetComponent<OpenCloseStore>().m_rObjectToActivates.Remove(this.transform.GetChild(i).gameObject);
                }
            }

            // Runs the store's open routine and clears InGame only after the destroyed children
            // are removed from its activation list.
            this.GetComponent<OpenCloseStore>().OnStoreOpen();
            this.GetComponent<OpenCloseStore>().InGame = false;


        }
        else
        {
            this.GetComponent<OpenCloseStore>().InGame = true;
        }
        //Sauvegarde playerPrefs de PlayerPressent
        gkPlayerPrefs.Flush();


    }


    public void InitCameraScript()
    {
        // Enables the renderer of every child except those tagged Bonus or PanelScore, which are
        // left as they are.
        MeshRenderer[] MeshRend = gameObject.transform.GetComponentsInChildren<MeshRenderer>();
        for (int i = 0; i < MeshRend.Length; i++)
        {
            if (MeshRend[i].gameObject.tag != "Bonus" && MeshRend[i].gameObject.tag != "PanelScore")
                MeshRend[i].enabled = true;
        }

		Plans = new List<List<GameObject>> ();

		EndX = new List<float> ();

		Distance = 0;

		TabTextureOrder = new List<int>(new int[] { 0, 1, 2, 3, 0, 1, 2, 3 });

		LevelManager = GetComponent<LevelManagerScript>();
		// Starts whatever clip the AudioSource holds now; the clip is replaced by the game music
		// at the end of this method.
		GetComponent<AudioSource>().Play();

		int a_iCurrentLevel = LevelManager.GetCurrentLevel();

        // Clips are kept in fields so PlayMusic, Reset, SetGameOver and Continue can swap them
        // later.
        MenuMusic = Resources.Load("Sounds/MusicMenu", typeof(AudioClip)) as AudioClip;
		Music = Resources.Load("Sounds/musicloop", typeof(AudioClip)) as AudioClip;
        GameOverSound = Resources.Load("Sounds/GameOver", typeof(AudioClip)) as AudioClip;
		Mesh Mesh01 = Resources.Load("Meshs/Plane") as Mesh;

		// Root object grouping all background quads; it is not parented to the camera, so the
		// quads do not follow the camera's transform.
		GameObject Plan = new GameObject ("BackgroundPlans");
			
		for (int i = 0; i < 4; i++) 
		{
			// The material is the loaded asset, so assigning mainTexture changes it for every user
			// of that material. Level index 0 reads from the "Level 1" folder.
			Material PlanMat = Resources.Load ("Materials/Background/PL0" + i, typeof(Material)) as Material;
			PlanMat.mainTexture = Resources.Load ("Textures/Level " + (a_iCurrentLevel+1) + "/Background/PL0" + i, typeof(Texture2D)) as Texture2D;

			float a_fHeigth = LevelManager.GetHeightPlan(i);
			float a_fScale = LevelManager.GetScalePlan(i);
            
			// With scale s the four quads sit at -30, s-30, 2s-30 and 3s-30. A quad is wrapped
			// once it has moved one width past its start.
			EndX.Add(-a_fScale-30);

			List<GameObject> PlanList = new List<GameObject>();

			GameObject Plan1 = new GameObject("PL0" + i + "-01");
			MeshFilter tempMeshFilter1 = Plan1.AddComponent<MeshFilter>();
			tempMeshFilter1.sharedMesh = Mesh01;
			Plan1.AddComponent<MeshRenderer>();
			Plan1.transform.localScale = new Vector3(a_fScale,a_fScale,a_fScale);
			// Layers 0 to 3 get depths 40, 50, 60 and 70, so higher indices sit further back.
			Plan1.transform.position = new Vector3(-30,a_fHeigth,30+(10*(i+1)));
			Plan1.transform.rotation = Quaternion.Euler(0, 180, 0);
			Plan1.renderer.sharedMaterial = PlanMat;
			// Reading .mesh gives this object its own copy of Mesh01, so setting UVs here changes
			// neither the shared mesh nor the other quads.
			Mesh mesh = Plan1.GetComponent<MeshFilter>().mesh;
			// Each of the four quads shows one horizontal quarter of the layer texture: this one
			// takes u 0 to 0.25, and the next take 0.25-0.5, 0.5-0.75 and 0.75-1.
			Vector2[] uvs = new Vector2[] {new Vector2 (0.0f, 1.0f),new Vector2 (0.25f, 1.0f),
				new Vector2 (0.0f, 0.0f),new Vector2 (0.25f, 0.0f)};
			mesh.uv = uvs;
			Plan1.transform.parent = Plan.transform;
			PlanList.Add(Plan1);

			GameObject Plan2 = new GameObject("PL0" + i + "-02");
			MeshFilter tempMeshFilter2 = Plan2.AddComponent<MeshFilter>();
			tempMeshFilter2.sharedMesh = Mesh01;
			Plan2.AddComponent<MeshRenderer>();
			Plan2.transform.localScale = new Vector3(a_fScale,a_fScale,a_fScale);
			Plan2.transform.position = new Vector3(a_fScale-30,a_fHeigth,30+(10*(i+1)));
			Plan2.transform.rotation = Quaternion.Euler(0, 180, 0);
			Plan2.renderer.sharedMaterial = PlanMat;
			mesh = Plan2.GetComponent<MeshFilter>().mesh;
			uvs = new Vector2[] {new Vector2 (0.25f, 1.0f),new Vector2 (0.5f, 1.0f),
				new Vector2 (0.25f, 0.0f),new Vector2 (0.5f, 0.0f)};
			mesh.uv = uvs;
			Plan2.transform.parent = Plan.transform;
			PlanList.Add(Plan2);

			GameObject Plan3 = new GameObject("PL0" + i + "-03");
			MeshFilter tempMeshFilter3 = Plan3.AddComponent<MeshFilter>();
			tempMeshFilter3.sharedMesh = Mesh01;
			Plan3.AddComponent<MeshRenderer>();
			Plan3.transform.localScale = new Vector3(a_fScale,a_fScale,a_fScale);
			Plan3.transform.position = new Vector3(a_fScale*2-30,a_fHeigth,30+(10*(i+1)));
			Plan3.transform.rotation = Quaternion.Euler(0, 180, 0);
			Plan3.renderer.sharedMaterial = PlanMat;
			mesh = Plan3.GetComponent<MeshFilter>().mesh;
			uvs = new Vector2[] {new Vector2 (0.5f, 1.0f),new Vector2 (0.75f, 1.0f),
				new Vector2 (0.5f, 0.0f),new Vector2 (0.75f, 0.0f)};
			mesh.uv = uvs;
			Plan3.transform.parent = Plan.transform;
			PlanList.Add(Plan3);

			GameObject Plan4 = new GameObject("PL0" + i + "-04");
			MeshFilter tempMeshFilter4 = Plan4.AddComponent<MeshFilter>();
			tempMeshFilter4.sharedMesh = Mesh01;
			Plan4.AddComponent<MeshRenderer>();
			Plan4.transform.localScale = new Vector3(a_fScale,a_fScale,a_fScale);
			Plan4.transform.position = new Vector3(a_fScale*3-30,a_fHeigth,30+(10*(i+1)));
			Plan4.transform.rotation = Quaternion.Euler(0, 180, 0);
			Plan4.renderer.sharedMaterial = PlanMat;
			mesh = Plan4.GetComponent<MeshFilter>().mesh;
			uvs = new Vector2[] {new Vector2 (0.75f, 1.0f),new Vector2 (1.0f, 1.0f),
				new Vector2 (0.75f, 0.0f),new Vector2 (1.0f, 0.0f)};
			mesh.uv = uvs;
			Plan4.transform.parent = Plan.transform;
			PlanList.Add(Plan4);

			// Without a texture for this level the quads stay in Plans and still scroll, but are
			// invisible.
			if(PlanMat.mainTexture == null)
			{
				Plan1.renderer.enabled = false;
				Plan2.renderer.enabled = false;
				Plan3.renderer.enabled = false;
				Plan4.renderer.enabled = false;
			}

			Plans.Add(PlanList);
		}

		{
			List<GameObject> PlanList = new List<GameObject>();
			// The fifth layer is built the same way, but at depth 100 and with a wrap threshold of
			// -scale-10.
			float a_fHeigth = LevelManager.GetHeightPlan(4);
            //La taille du 5eme plan defini son extension en Z (maintenant de X)
			float a_fScale = LevelManager.GetScalePlan(4);
			Material PlanMat = Resources.Load ("Materials/Background/PL04", typeof(Material)) as Material;
			PlanMat.mainTexture = Resources.Load ("Textures/Level " + (a_iCurrentLevel+1) + "/Background/PL04", typeof(Texture2D)) as Texture2D;
			EndX.Add(-a_fScale-10);
			GameObject Plan1 = new GameObject("PL04-01");
			MeshFilter tempMeshFilter1 = Plan1.AddComponent<MeshFilter>();
			tempMeshFilter1.sharedMesh = Mesh01;
			Plan1.AddComponent<MeshRenderer>();
			Plan1.transform.localScale = new Vector3(a_fScale,a_fScale,a_fScale);
			Plan1.transform.position = new Vector3(-30,a_fHeigth,100);
			Plan1.transform.rotation = Quaternion.Euler(0, 180, 0);
			Plan1.renderer.sharedMaterial = PlanMat;
			Mesh mesh = Plan1.GetComponent<MeshFilter>().mesh;
			Vector2[] uvs = new Vector2[] {new Vector2 (0.0f, 1.0f),new Vector2 (0.25f, 1.0f),
				new Vector2 (0.0f, 0.0f),new Vector2 (0.25f, 0.0f)};
			mesh.uv = uvs;
			Plan1.transform.parent = Plan.transform;
			PlanList.Add(Plan1);

			GameObject Plan2 = new GameObject("PL04-02");
			MeshFilter tempMeshFilter2 = Plan2.AddComponent<MeshFilter>();
			tempMeshFilter2.sharedMesh = Mesh01;
			Plan2.AddComponent<MeshRenderer>();
			Plan2.transform.localScale = new Vector3(a_fScale,a_fScale,a_fScale);
			Plan2.transform.position = new Vector3(a_fScale-30,a_fHeigth,100);
			Plan2.transform.rotation = Quaternion.Euler(0, 180, 0);
			Plan2.renderer.sharedMaterial = PlanMat;
			mesh = Plan2.GetComponent<MeshFilter>().mesh;
			uvs = new Vector2[] {new Vector2 (0.25f, 1.0f),new Vector2 (0.5f, 1.0f),
				new Vector2 (0.25f, 0.0f),new Vector2 (0.5f, 0.0f)};
			mesh.uv = uvs;
			Plan2.transform.parent = Plan.transform;
			PlanList.Add(Plan2);
			
			GameObject Plan3 = new GameObject("PL04-03");
			MeshFilter tempMeshFilter3 = Plan3.AddComponent<MeshFilter>();
			tempMeshFilter3.sharedMesh = Mesh01;
			Plan3.AddComponent<MeshRenderer>();
			Plan3.transform.localScale = new Vector3(a_fScale,a_fScale,a_fScale);
			Plan3.transform.position = new Vector3(a_fScale*2-30,a_fHeigth,100);
			Plan3.transform.rotation = Quaternion.Euler(0, 180, 0);
			Plan3.renderer.sharedMaterial = PlanMat;
			mesh = Plan3.GetComponent<MeshFilter>().mesh;
			uvs = new Vector2[] {new Vector2 (0.5f, 1.0f),new Vector2 (0.75f, 1.0f),
				new Vector2 (0.5f, 0.0f),new Vector2 (0.75f, 0.0f)};
			mesh.uv = uvs;
			Plan3.transform.parent = Plan.transform;
			PlanList.Add(Plan3);
			
			GameObject Plan4 = new GameObject("PL04-04");
			MeshFilter tempMeshFilter4 = Plan4.AddComponent<MeshFilter>();
			tempMeshFilter4.sharedMesh = Mesh01;
			Plan4.AddComponent<MeshRenderer>();
			Plan4.transform.localScale = new Vector3(a_fScale,a_fScale,a_fScale);
			Plan4.transform.position = new Vector3(a_fScale*3-30,a_fHeigth,100);
			Plan4.transform.rotation = Quaternion.Euler(0, 180, 0);
			Plan4.renderer.sharedMaterial = PlanMat;
			mesh = Plan4.GetComponent<MeshFilter>().mesh;
			uvs = new Vector2[] {new Vector2 (0.75f, 1.0f),new Vector2 (1.0f, 1.0f),
				new Vector2 (0.75f, 0.0f),new Vector2 (1.0f, 0.0f)};
			mesh.uv = uvs;
			Plan4.transform.parent = Plan.transform;
			PlanList.Add(Plan4);
			
			Plans.Add(PlanList);
		}

		// The placard uses height and scale index 5 and starts far right at x 347.9, so it scrolls
		// into view later.
		PlacardTexture = Resources.Load ("Textures/Level " + (a_iCurrentLevel +1)+ "/Pancarte") as Texture2D;
		Placard = new GameObject("Placard");
        float a_fPF_HeigthY = LevelManager.GetHeightPlan(5);
        float a_fPF_scale = LevelManager.GetScalePlan(5);
		GameObject a_obj_Plan = new GameObject("Graphic");
		MeshFilter tempMeshFilter5 = a_obj_Plan.AddComponent<MeshFilter>();
		tempMeshFilter5.sharedMesh = Mesh01;
		a_obj_Plan.AddComponent<MeshRenderer>();
		a_obj_Plan.transform.localScale = new Vector3(a_fPF_scale,a_fPF_scale,a_fPF_scale);
		a_obj_Plan.transform.rotation = Quaternion.Euler(0, 180, 0);//Inverse de axe X
		Material PlacardMat = Resources.Load("Materials/Background/Placard", typeof(Material)) as Material;
		PlacardMat.mainTexture = PlacardTexture;
		a_obj_Plan.renderer.sharedMaterial = PlacardMat;
		a_obj_Plan.transform.parent = Placard.transform;
        // PlacardZ is indexed by level, so the current level must be 0 to 4.
        Placard.transform.position = new Vector3(347.9f, a_fPF_HeigthY, PlacardZ[a_iCurrentLevel]);

		AnimPlayerScript Anim = Placard.AddComponent<AnimPlayerScript>();
		if(LevelManager.GetPlacardAnimated())
		{
			// Integer division gives the frame count of a horizontal strip; for example, a
			// 512-pixel-wide texture yields 4 tiles.
			Anim.uvAnimationTileX = PlacardMat.mainTexture.width/128;
		}
		else
		{
			Anim.enabled = false;
		}

        // Runs the renderer enable pass again after all objects exist, again skipping the Bonus
        // and PanelScore tags.
        MeshRenderer[] ChildRend = transform.GetComponentsInChildren<MeshRenderer>();
        for (int i = 0; i < ChildRend.Length; i++)
        {
            if (ChildRend[i].tag != "Bonus" && ChildRend[i].tag != "PanelScore")
                ChildRend[i].enabled = true;
        }

		// Switches to the looping game music last, replacing the clip started earlier.
		GetComponent<AudioSource>().clip = Music;
		GetComponent<AudioSource>().loop = true;
        GetComponent<AudioSource>().Play();
	}

    private void OnStoreClose()
    {
        // Restores full volume when the store closes.
        this.GetComponent<AudioSource>().volume = 1f;
    }

    private void OnStoreOpen()
    {
        // Lowers the music to 30 percent while the store is open.
        this.GetComponent<AudioSource>().volume = 0.3f;
    }
	
	public void MoveBackground()
	{
        // Every quad is moved before any is wrapped, so the wrap pass below reads positions
        // already updated this frame.
        for (int i = 0; i < Plans.Count; i++)
		{
            for (int j = 0; j < Plans[i].Count; j++)
			{
                Plans[i][j].transform.position += new Vector3(-GetCurrentPlanSpeed(i), 0, 0) * Time.deltaTime;

                // The four quads of a layer share one material, so the same _Speed value is
                // written four times per frame.
                Plans[i][j].renderer.sharedMaterial.SetFloat("_Speed", GetCurrentPlanSpeed(i));
			}
		}

        // Distance follows layer 0, whose factor is 1, in world units.
        Distance += GetCurrentPlanSpeed(0) * Time.deltaTime;
        
		for(int i = 0; i < Plans.Count; i++)
		{
			for(int j = 0; j < Plans[i].Count; j++)
			{
                if (Plans[i][j].transform.position.x <= EndX[i])
				{
					float a_fPlanScale = LevelManager.GetScalePlan(i);
					
					Transform a_objTransform = Plans[i][j].transform;
                    // With four quads, quad 0 goes behind quad 3, and quads 1, 2 and 3 go behind
                    // quads 0, 1 and 2, keeping the strip contiguous. Example with scale 100: with
                    // quads at -130, -30, 70 and 170, quad 0 moves to 270.
                    if (j < Plans[i].Count - 3)
					{
						a_objTransform.position = new Vector3(Plans[i][j+3].transform.position.x + a_fPlanScale, a_objTransform.position.y, a_objTransform.position.z);
					}
                    else if (j < Plans[i].Count - 2)
					{
						a_objTransform.position = new Vector3(Plans[i][0].transform.position.x + a_fPlanScale, a_objTransform.position.y,a_objTransform.position.z);
					}
                    else if (j < Plans[i].Count - 1)
					{
						a_objTransform.position = new Vector3(Plans[i][1].transform.position.x + a_fPlanScale, a_objTransform.position.y,a_objTransform.position.z);
					}
					else
					{
						a_objTransform.position = new Vector3(Plans[i][2].transform.position.x + a_fPlanScale, a_objTransform.position.y,a_objTransform.position.z);
					}
				}
			}

		}

		// After Destroy the Unity object compares equal to null, so once the placard passes x -200
		// it is no longer moved.
		if(Placard != null)
		{
			if(Placard.transform.position.x > -200)
			{
                // The placard scrolls with layer 0. From 347.9 it travels 547.9 units before
                // removal, about 55 seconds at speed 10.
                Placard.transform.position += new Vector3(-GetCurrentPlanSpeed(0), 0, 0) * Time.deltaTime;
				
			}
			else
			{
				Destroy(Placard);
			}
		}
	}

	public void Reset()
	{

        // Puts every quad back to the layout built by InitCameraScript, which must have run first
        // so that Plans holds five lists of four.
        for (int i = 0; i < 4; i++)
		{
			float a_fHeigth = LevelManager.GetHeightPlan(i);
			float a_fScale =  LevelManager.GetScalePlan(i);
			Plans[i][0].transform.position = new Vector3(-30,		a_fHeigth, (30+(10*(i+1))));
			Plans[i][1].transform.position = new Vector3(a_fScale-30,	a_fHeigth, (30+(10*(i+1))));
			Plans[i][2].transform.position = new Vector3((a_fScale*2)-30, a_fHeigth, (30+(10*(i+1))));
			Plans[i][3].transform.position = new Vector3((a_fScale*3)-30, a_fHeigth, (30+(10*(i+1))));
		}
		
		float a_fScale2 =  LevelManager.GetScalePlan(4);
		// Layer 4 is placed at a fixed height of 15 and depth 100 here.
		Plans[4][0].transform.position = new Vector3(-30,		15, 100);
		Plans[4][1].transform.position = new Vector3(a_fScale2-30,	15, 100);
		Plans[4][2].transform.position = new Vector3((a_fScale2*2)-30, 15, 100);
		Plans[4][3].transform.position = new Vector3((a_fScale2*3)-30, 15, 100);
		
		
		// Distance restarts from zero, and the game music loops again from its start.
		Distance=0;
		
		PlayMusic(Music, true);
	}

    public void SetGameOver()
    {
        // The game over clip plays once because looping is off.
        PlayMusic(GameOverSound, false);
    }

    public void PlayMusic(AudioClip Clip, bool Loop)
    {
        // Setting the clip and calling Play restarts playback from the beginning, even if the same
        // clip was already playing.
        GetComponent<AudioSource>().clip = Clip;
        GetComponent<AudioSource>().loop = Loop;
        GetComponent<AudioSource>().Play();
    }

    public void Continue()
    {
        // Resumes the game loop after a game over clip, starting it from the top.
        PlayMusic(Music, true);
    }
}
