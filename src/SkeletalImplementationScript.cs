/*
 * Runs a floating stack of elements: it builds big and small slot objects from template
 * transforms, spawns elements that scroll left, sends each one into the wave to claim a free slot,
 * and then keeps placed elements pinned to their slots. InitSkeletalScript must run before
 * anything else, because it creates the lists, root objects and explosion object that every other
 * method uses. MoveElements is the per-frame driver in normal play. It scrolls ListElements, moves
 * elements between the ListElementsInWave and ListElementsPlaced lists, makes the slots follow the
 * water height, and eases a shared offset (PositionX/PositionY) that is applied to placed big
 * elements. That offset is chosen by UpdatePositionY from how full each 10-unit floor of slots is.
 * SetPopValue and PopElements remove placed elements from the top. DestroySkeleton and
 * MoveElementsGameOver take over at game over, and Reset or ClearScreen rebuild the state
 * afterwards.
 */
using UnityEngine;
using System.Collections.Generic;
using Random = UnityEngine.Random;

public class SkeletalImplementationScript : MonoBehaviour {
    /// <summary>
    /// One big slot: the instantiated slot object and the floor index that InitFloorCount assigns
    /// from its height. Because this is a struct, a copy taken from a list must be written back for
    /// any change to stick.
    /// </summary>
    public struct SkeletalElement
    {
        public GameObject Element;
        public int Floor;
    }   
    
    private PlayerScript Player;
    private WaterLevel Water;
	private ItemFactory Factory;
	
    public WaveScript Wave;
    

    private ElementManagerScript ElementManager;

	/// <summary>
	/// Every live element in play, with the newest inserted at index 0. MoveElements scrolls this
	/// list and destroys entries once they pass the left limit.
	/// </summary>
	public List<GameObject> ListElements;
    /// <summary>
    /// Big elements that have been given a slot and are still travelling to it. Their
    /// ElementScript.Place indexes into SkeletalBigMesh.
    /// </summary>
    public List<GameObject> ListElementsInWave;
    /// <summary>
    /// Big elements that have reached their slot, kept in ascending order of Place by
    /// InsertPlacedElement. Index 0 is the lowest place, whose slot supplies the reference position
    /// in UpdatePositionY.
    /// </summary>
    public List<GameObject> ListElementsPlaced;
    public List<GameObject> ListSmallElementInWave;
    public List<GameObject> ListSmallElementsPlaced;

    public Transform TestSkeleton;
    public Transform SkeletonElements;
    public Transform SkeletonSmallElements;
    /// <summary>
    /// Big slots sorted from the highest y to the lowest, so place 0 is the top slot.
    /// </summary>
    public List<SkeletalElement> SkeletalBigMesh;
    public List<GameObject> SkeletalSmallMesh;
    /// <summary>
    /// Count of still-empty slots per floor. It is decremented when a big element is placed and
    /// incremented when one is popped, so 0 means that floor is full.
    /// </summary>
    public List<int> NbElementsFloor;

    public int ValuePlacedElements;
    /// <summary>
    /// Spawn counter for AddElement: a value divisible by 3 spawns a big element and resets the
    /// counter to 0. With the increment at the end of AddElement, this gives one big element
    /// followed by two small ones.
    /// </summary>
    private int AddBigElement;

    /// <summary>
    /// Base spawn height; AddElement lowers it by a random 0 to 4 units for each element.
    /// </summary>
    public float HeightElements = -35f;

    /// <summary>
    /// Water height sampled on the previous frame, so that MoveElements can shift the slots by
    /// exactly the change since then.
    /// </summary>
    private float SurfaceY;

    /// <summary>
    /// Number of placed big elements at which the stack counts as critical, starts trembling and
    /// shows bubble 1.
    /// </summary>
    private int CriticalCount = 15;
    private bool Critical;
    
    /// <summary>
    /// Tremble gives the direction of the next slot nudge. DeltaTimeAccumulatedTremble times the
    /// interval until the next toggle, which comes after TrembleTime seconds.
    /// </summary>
    private bool Tremble;
    private float DeltaTimeAccumulatedTremble;
    public float TrembleTime =0.2f;
    
    /// <summary>
    /// Divisor for ComputeFillingPercent.
    /// </summary>
    public int MaxCount = 40;
    public float InstantiateZ = 5f;
    public float SurfaceX = 90f;


    /// <summary>
    /// Current offset applied to placed big elements (PositionX/PositionY) and the target it eases
    /// toward (NewPositionX/NewPositionY).
    /// </summary>
    public float PositionY;
    public float NewPositionY;
    public float PositionX;
    public float NewPositionX;

    /// <summary>
    /// Only UpSpeed is read by the easing code, and it is used for both axes.
    /// </summary>
    public float UpSpeed = 50f;
    public float DownSpeed = 100f;
    public float LeftSpeed = 15f;
    public float RightSpeed = 15f;

    /// <summary>
    /// Pops requested by SetPopValue that have not been applied yet; PopElements consumes them on
    /// the next MoveElements call.
    /// </summary>
    public int PopValue;
    /// <summary>
    /// Time since the last element entered the wave; the wave particle emitter is switched off once
    /// this passes 0.2 seconds.
    /// </summary>
    private float AccumulatedDeltaTimeParticle;
    private Texture2D Explosion;
    /// <summary>
    /// Shared explosion shown by SetPopValue. The same object is also handed to the factory as its
    /// explosion prefab.
    /// </summary>
    private GameObject ExplosionGameObject;

    private GameObject SkeletalRoot;
    private GameObject SkeletalSmallRoot;
    private GameObject Elements;

    /// <summary>
    /// MoveGameOver switches MoveElementsGameOver into its wave-following branch. AnimGameOver
    /// blocks pending pops once the game-over animation has started.
    /// </summary>
    private bool MoveGameOver;
    private bool AnimGameOver;

    /// <summary>
    /// True only on the frame right after a tremble toggle, so the slots are nudged once per
    /// TrembleTime interval and not on every frame.
    /// </summary>
    private bool ActiveTremble;


    /// <summary>
    /// Explosions spawned by DestroyAllElements; the per-frame loops return each one to the factory
    /// once its frame index passes 14.
    /// </summary>
    private List<AnimPlayerScript> ListExplosion;

    /// <summary>
    /// Mesh that replaces an element's child mesh when its texture is animated.
    /// </summary>
    private Mesh AnimatedMeshElement;

    /// <summary>
    /// Lets MoveElementsGameOver drive Player.MoveGameOver; it is set by SetGameOver and cleared by
    /// Reset.
    /// </summary>
    public bool PlayerMove;

    public AudioClip ExplosionSound;
    private AudioSource SkeletalRootAudioSource;
    private AudioClip BreakStakeSound;

    /// <summary>
    /// Wires up sibling components and creates the runtime objects. The order matters: the
    /// explosion object is built before it is assigned to Factory.ExplosionPrefab, and SkeletalRoot
    /// and SkeletalSmallRoot must exist before InitSkeletalMesh parents the slots under them.
    /// </summary>
    public void InitSkeletalScript()
    {
        Player = GetComponent<PlayerScript>();
        Water = GetComponent<WaterLevel>();
        ElementManager = gameObject.AddComponent<ElementManagerScript>();
        ElementManager.Init();
        Factory = GetComponent<ItemFactory>();

        ListElements = new List<GameObject>();
        ListElementsInWave = new List<GameObject>();
        ListElementsPlaced = new List<GameObject>();
        ListSmallElementInWave = new List<GameObject>();

        // Parent object for all spawned elements, used by AddElement and AddElementPlaced.
        Elements = new GameObject("Elements");

        
        ListExplosion = new List<AnimPlayerScript>();
        // The explosion uses a 6 by 6 UV atlas played at frames 0 to 16. It starts hidden and
        // disabled until SetPopValue shows it.
        ExplosionGameObject = new GameObject("ExplosionGameObject");
        GameObject Explosion = new GameObject("Graphic");
        Explosion.transform.parent = ExplosionGameObject.transform;
        MeshFilter MF = Explosion.AddComponent<MeshFilter>();
        MF.sharedMesh = Resources.Load("Meshs/Mesh80", typeof(Mesh)) as Mesh;

        Explosion.AddComponent<MeshRenderer>();
        Explosion.transform.position = new Vector3(0, 0, -5);
        Explosion.transform.rotation = Quaternion.Euler(0,0,180);
        Explosion.renderer.sharedMaterial = Resources.Load("Materials/Effect", typeof(Material)) as Material;

        Explosion.renderer.enabled = false;

        AnimPlayerScript Anim = ExplosionGameObject.AddComponent<AnimPlayerScript>();
        Anim.FirstIndex = 0;
        Anim.framesPerSecond = 16f;
        Anim.uvAnimationTileX = 6;
        Anim.uvAnimationTileY = 6;
        Anim.FirstFrame = 0;
        Anim.LastFrame = 16;
        Anim.enabled = false;
        Factory.ExplosionPrefab = ExplosionGameObject;

        // The wave splash emitter stays off until MoveToWave turns it on.
        Wave.transform.GetChild(0).particleEmitter.emit = false;

        // The slot root carries RootAnimation. The clip is set as the default but is not
        // auto-played, and slots parented under it move with that animation.
        SkeletalRoot = new GameObject("SkeletalRoot");
        SkeletalRoot.transform.position = new Vector3(-110, -80, 0);
        Animation RootAnim = SkeletalRoot.AddComponent<Animation>();
        RootAnim.playAutomatically = false;
        AnimationClip Clip = Resources.Load("Anim/RootAnimation") as AnimationClip;
        SkeletalRoot.animation.AddClip(Clip, "RootAnimation");
        SkeletalRoot.animation.clip = Clip;

        SkeletalRoot.AddComponent<SkeletalRootScript>();

        SkeletalRootAudioSource = SkeletalRoot.AddComponent<AudioSource>();
        BreakStakeSound = Resources.Load("Sounds/PileEffondrement", typeof(AudioClip)) as AudioClip;

        SkeletalSmallRoot = new GameObject("SkeletalSmallRoot");

        // These animation events fire at 1.5 seconds and 1.75 seconds into RootAnimation. They are
        // added to the shared clip asset loaded from Resources.
        AnimationEvent CallBack1 = new AnimationEvent();
        CallBack1.functionName = "CallbackDestroySkeleton";
        CallBack1.objectReferenceParameter = this;
        CallBack1.time = 1.5f;
        Clip.AddEvent(CallBack1);

        AnimationEvent CallBack2 = new AnimationEvent();
        CallBack2.functionName = "CallbackPlayerFall";
        CallBack2.objectReferenceParameter = this;
        CallBack2.time = 1.75f;
        Clip.AddEvent(CallBack2);

        CallBack1 = new AnimationEvent();
        CallBack1.functionName = "Continue";
        CallBack1.time = 0.5f;


        // Loaded once here and reused by AddElement for every element with an animated texture.
        AnimatedMeshElement = Resources.Load("Meshs/Mesh40", typeof(Mesh)) as Mesh;

        InitSkeletalMesh();
    }

    /// <summary>
    /// Instantiates one slot object for each template child. Big slots are insertion-sorted by
    /// descending y, so ys of 10, 30 and 20 end up ordered as 30, 20, 10. An equal y is inserted
    /// before the existing entries with that y.
    /// </summary>
    void InitSkeletalMesh()
    {
        SkeletalBigMesh = new List<SkeletalElement>();
        for (int i = 0; i < SkeletonElements.GetChildCount(); i++)
        {
            GameObject Element =
                Instantiate(TestSkeleton.gameObject, SkeletonElements.GetChild(i).position, SkeletonElements.GetChild(i).rotation) as GameObject;
            // This finds the first existing slot that is not higher than the new one; if there is
            // none, j ends at Count and the new slot is appended.
            int j = 0;
            for (; j < SkeletalBigMesh.Count; j++)
            {
                SkeletalElement El= SkeletalBigMesh[j];
                if (El.Element.transform.position.y > Element.transform.position.y)
                    continue;
                else
                    break;
            }
            SkeletalElement SE = new SkeletalElement();
            SE.Element = Element;
            SE.Element.transform.parent = SkeletalRoot.transform;

            if (j == SkeletalBigMesh.Count)
            {
                SkeletalBigMesh.Add(SE);
            }
            else
            {
                SkeletalBigMesh.Insert(j, SE);
            }
        }

        // Floors can only be assigned after sorting, because InitFloorCount measures every slot
        // against index 0, the top slot.
        InitFloorCount();

        // Small slots keep the template's child order, so their index in this list is the small
        // element's Place.
        SkeletalSmallMesh = new List<GameObject>();
        for (int i = 0; i < SkeletonSmallElements.GetChildCount(); i++)
        {
            GameObject Element =
                Instantiate(TestSkeleton.gameObject, SkeletonSmallElements.GetChild(i).position, SkeletonSmallElements.GetChild(i).rotation) as GameObject;
            Element.transform.parent = SkeletalSmallRoot.transform;
            SkeletalSmallMesh.Add(Element);
        }

        // Initial target offset that lines the top slot up with the water surface, for example
        // SurfaceY 0 and top slot y -60 give 60.
        NewPositionY = SurfaceY - SkeletalBigMesh[0].Element.transform.position.y;
        DisplayStakeQuantity();
    }

    /// <summary>
    /// Groups the sorted slots into floors 10 units tall measured down from the top slot, and
    /// counts the slots in each floor. With a top at y 0 and others at -3, -12 and -25, the counts
    /// are [2, 1, 1]. A new floor only ever advances the index by one, so a slot that skips a band
    /// still gets the next floor number.
    /// </summary>
    private void InitFloorCount()
    {
       
        int floorindex = 0;
        NbElementsFloor = new List<int>();
        // The top slot seeds floor 0; its Floor field keeps the struct default of 0.
        NbElementsFloor.Add(1);
        for (int i = 1; i < SkeletalBigMesh.Count; i++)
        {
            if (SkeletalBigMesh[i].Element.transform.position.y > (SkeletalBigMesh[0].Element.transform.position.y - (floorindex+1) * 10))
            {
                NbElementsFloor[floorindex]++;
            }
            else
            {
                NbElementsFloor.Add(1);
                floorindex++;
            }

            // The list indexer returns a copy of the struct, so the updated copy has to be stored
            // back.
            SkeletalElement SE = SkeletalBigMesh[i];
            SE.Floor =floorindex;
            SkeletalBigMesh[i] = SE;
        }
    }


    /// <summary>
    /// For example, 10 placed elements with MaxCount 40 give 0.25.
    /// </summary>
    public float ComputeFillingPercent()
    {
        return (float)ListElementsPlaced.Count / (float)MaxCount;
    }

    public GameObject GetSmallSkeletalElement(int index)
    {
        return SkeletalSmallMesh[index];
    }

    public SkeletalElement GetSkeletalElement(int index)
    {
        return SkeletalBigMesh[index];
    }

    /// <summary>
    /// Spawns a new element at the given x, choosing big or small through the AddBigElement
    /// counter.
    /// </summary>
    public void AddElement(float Xposition) {
        AddElement(Xposition, null);
    }
    /// <summary>
    /// With a null Element, a new big or small element is created from the factory and given a
    /// random texture. A supplied object gets an ElementScript instead, and counts as big when its
    /// ItemScript.Size is 2 or more. Either way the counter still advances, which shifts the
    /// big/small pattern.
    /// </summary>
    public void AddElement(float Xposition, GameObject Element)
    {
        // Random.Range with int arguments excludes the upper bound, so the height lowers the spawn
        // y by 0 to 4 units, giving -35 to -39 with the default base.
        int height = Random.Range(0, 5);
		float HeightElementsLocale = HeightElements - height;
		
		ElementScript ES;
		
		if (Element == null)
		{
		
		// The big and small branches differ only in the factory call, the texture pool asked for
		// and the final Big flag.
		if (AddBigElement % 3 == 0)   {
			
			Element =
           Factory.InstantiateElement(
                new Vector3(Xposition, HeightElementsLocale, InstantiateZ),
                Quaternion.identity);
			AddBigElement = 0
			  ;
			
			int IndexTexture = ElementManager.GetIndexTexture(true);
			
        	ES = Element.GetComponent<ElementScript>();
			ES.Animated = ElementManager.GetIsAnimatedTexture(IndexTexture);
			ES.NbTextures = ElementManager.GetNbTextures(IndexTexture);
			// Animated textures use the alternate mesh, with its child offset by (-10, 10), and
			// store the frame bounds for their extra textures; a third bound is read only when
			// there are more than two textures.
			if (ES.Animated)
			{
				Element.transform.GetChild(0).GetComponent<MeshFilter>().mesh = AnimatedMeshElement;	
				Element.transform.GetChild(0).localPosition = new Vector3(-10,10,0);
				
				ES.SecondTextureLastFrame = ElementManager.GetSecondTextureLastFrame(IndexTexture);
				if (ES.NbTextures > 2)
				{
					ES.ThirdTextureLastFrame = ElementManager.GetThirdTextureLastFrame(IndexTexture);
				}
			}
			
			if (ElementManager.GetRandomSound(IndexTexture) != null)
			{
				Player.PlaySound(ElementManager.GetRandomSound(IndexTexture), true);
			}
			
			Element.transform.GetChild(0).renderer.sharedMaterial = Factory.MalusMaterial;
			
			AnimPlayerScript AnimScript = Element.GetComponent<AnimPlayerScript>();
			AnimScript.FirstFrame = ElementManager.GetFirstTextureFrame(IndexTexture);
			// A range of one frame shows a single still frame of the chosen texture until
			// ElementScript switches the animation.
			AnimScript.LastFrame = ElementManager.GetFirstTextureFrame(IndexTexture) +1;
			AnimScript.ReInitAnim();
			
			ES.Big = true;
		}
		else {
			Element = Factory.InstantiateSmallElement(new Vector3(Xposition, HeightElementsLocale, InstantiateZ), Quaternion.identity);
			int IndexTexture = ElementManager.GetIndexTexture(false);
			
			ES = Element.GetComponent<ElementScript>();
			ES.Animated = ElementManager.GetIsAnimatedTexture(IndexTexture);
			ES.NbTextures = ElementManager.GetNbTextures(IndexTexture);
			if (ES.Animated)
			{
				Element.transform.GetChild(0).GetComponent<MeshFilter>().mesh = AnimatedMeshElement;	
				Element.transform.GetChild(0).localPosition = new Vector3(-10,10,0);
				
				ES.SecondTextureLastFrame = ElementManager.GetSecondTextureLastFrame(IndexTexture);
				if (ES.NbTextures > 2)
				{
					ES.ThirdTextureLastFrame = ElementManager.GetThirdTextureLastFrame(IndexTexture);
				}
			}
		
			if (ElementManager.GetRandomSound(IndexTexture) != null)
			{
				Player.PlaySound(ElementManager.GetRandomSound(IndexTexture), true);
			}
			
			Element.transform.GetChild(0).renderer.sharedMaterial = Factory.MalusMaterial;
			
			AnimPlayerScript AnimScript = Element.GetComponent<AnimPlayerScript>();
			AnimScript.FirstFrame = ElementManager.GetFirstTextureFrame(IndexTexture);
			AnimScript.LastFrame = ElementManager.GetFirstTextureFrame(IndexTexture) +1;
			AnimScript.ReInitAnim();
			ES.Big = false;
		}
		}
		
		else {
			ES = Element.AddComponent<ElementScript>();
			ItemScript itScript = Element.GetComponent<ItemScript>();
			if (itScript.Size < 2) {
				ES.Big = false;
			}
			else {
				ES.Big = true;
			}
		}

        // Start is called directly here so that the element is initialised with this script
        // reference right away.
        ES.SkeletalScript = this;
        ES.Start();

        Element.transform.parent = Elements.transform;
        // Inserting at 0 keeps the newest element first in ListElements.
        ListElements.Insert(0, Element);
        AddBigElement++;
    }

    /// <summary>
    /// Returns the lowest big-slot place at or above the placed count that no queued or placed
    /// element holds yet. With 3 placed at places 0 to 2 and queued ones at 3 and 4, it tests 3, 4
    /// and then 5, and returns 5. The loop always increments once past the free value, hence the
    /// minus one.
    /// </summary>
    int GetPlace()
    {
        int Default = ListElementsPlaced.Count;
        bool Exists = true;

        while (Exists)
        {
            Exists = false;

            for (int i = 0; i < ListElementsInWave.Count; i++)
            {
                ElementScript ES = ListElementsInWave[i].GetComponent<ElementScript>();
                if (ES.Place == Default)
                {
                    Exists = true;
                    break;
                }
            }

            for (int i = 0; i < ListElementsPlaced.Count; i++)
            {
                ElementScript ES = ListElementsPlaced[i].GetComponent<ElementScript>();
                if (ES.Place == Default)
                {
                    Exists = true;
                    break;
                }
            }

            Default++;
        }

        return Default - 1;
    }

	/// <summary>
	/// Same search as GetPlace for small slots, but it starts from place 0, so any gap left by
	/// removed small elements is reused first.
	/// </summary>
	int GetPlaceSmallElement() {
		int Default = 0;
        bool Exists = true;

        while (Exists)
        {
            Exists = false;

            for (int i = 0; i < ListSmallElementInWave.Count; i++)
            {
                ElementScript ES = ListSmallElementInWave[i].GetComponent<ElementScript>();
                if (ES.Place == Default)
                {
                    Exists = true;
                    break;
                }
            }

            for (int i = 0; i < ListSmallElementsPlaced.Count; i++)
            {
                ElementScript ES = ListSmallElementsPlaced[i].GetComponent<ElementScript>();
                if (ES.Place == Default)
                {
                    Exists = true;
                    break;
                }
            }

            Default++;
        }

        return Default - 1;
	}
	
	
    /// <summary>
    /// Gives a big element that has crossed into the wave its slot and starts its move there, with
    /// a splash and a sound. When every slot is taken, the element is flagged as destroyed and left
    /// to scroll off. A four-element block also breaks apart.
    /// </summary>
    public void MoveToWave(GameObject gameObj)
    {
        ElementScript ES = gameObj.GetComponent<ElementScript>();

        int Place = GetPlace();
        // Restarting the timer keeps the splash emitting for 0.2 seconds after the most recent
        // arrival; MoveElements turns it off.
        Wave.transform.GetChild(0).particleEmitter.emit = true;
        AccumulatedDeltaTimeParticle = 0;
        if (gameObj.GetComponent<PlayRandomSound>() != null)
        {
            Player.PlayElementInWaveSound(gameObj.GetComponent<PlayRandomSound>().GetRandomWaveSound());
        }

		if (ES.Animated)
		{
			ES.SetAnimInWave();	
		}

        // The slot's floor is copied now, so that AddElementPlaced can later decrement the right
        // entry of NbElementsFloor.
        if (Place < SkeletalBigMesh.Count)
        {
            SkeletalElement SE = GetSkeletalElement(Place);
            ES.SkeletalElement = SE.Element;
            ES.Floor = SE.Floor;
            ES.Place = Place;
            ES.SetMoveToWave();
            ListElementsInWave.Add(gameObj);

            DisplayStakeQuantity();
        }
        else
        {
            ES.Destroyed = true;
            ES.MoveToWave = false;
            ES.Moving = true;
            

            if (ES.FourElements)
            {
                FourElementsBlockScript FourBlock = gameObj.GetComponent<FourElementsBlockScript>();
                FourBlock.Destroy();
            }
        }
    }
	
	/// <summary>
	/// Small-slot counterpart of MoveToWave; small slots have no floors, and an overflowing element
	/// is only flagged to scroll away.
	/// </summary>
	public void MoveSmallElementToWave(GameObject gameObj)
    {
        ElementScript ES = gameObj.GetComponent<ElementScript>();

        int Place = GetPlaceSmallElement();
        Wave.transform.GetChild(0).particleEmitter.emit = true;
        AccumulatedDeltaTimeParticle = 0;
        if (gameObj.GetComponent<PlayRandomSound>() != null)
        {
            Player.PlayElementInWaveSound(gameObj.GetComponent<PlayRandomSound>().GetRandomWaveSound());
        }

		if (ES.Animated)
		{
			ES.SetAnimInWave();	
		}
		
        if (Place < SkeletalSmallMesh.Count)
        {
            ES.SkeletalElement = GetSmallSkeletalElement(Place);
            ES.Place = Place;
            ES.SetMoveToWave();
            ListSmallElementInWave.Add(gameObj);
        }
        else
        {
            ES.Destroyed = true;
            ES.MoveToWave = false;
            ES.Moving = true;
        }
    }

    /// <summary>
    /// Inserts while keeping ListElementsPlaced ascending by Place, scanning from the end.
    /// Inserting place 3 into places [0, 2, 5] steps past 5 and yields [0, 2, 3, 5]. An equal place
    /// goes after the existing one.
    /// </summary>
    void InsertPlacedElement(GameObject gameObj)
    {
        int i = ListElementsPlaced.Count - 1;
        int Value = gameObj.GetComponent<ElementScript>().Place;
        bool Changed = false;
        while (i >= 0 && ListElementsPlaced[i].GetComponent<ElementScript>().Place > Value)
        {
            i--;
            Changed = true;
        }
        if (Changed)
        {
            ListElementsPlaced.Insert(i + 1, gameObj);

        }else
        {
            ListElementsPlaced.Add(gameObj);
        }

        DisplayStakeQuantity();
    }

    void InsertPlacedSmallElement(GameObject gameObj)
    {
        int i = ListSmallElementsPlaced.Count - 1;
        int Value = gameObj.GetComponent<ElementScript>().Place;
        bool Changed = false;
        while (i >= 0 && ListSmallElementsPlaced[i].GetComponent<ElementScript>().Place > Value)
        {
            i--;
            Changed = true;
        }
        if (Changed)
        {
            ListSmallElementsPlaced.Insert(i + 1, gameObj);
        }
        else
        {
            ListSmallElementsPlaced.Add(gameObj);
        }
    }

    /// <summary>
    /// Called when an element reaches its slot. It moves the element from the queued list to the
    /// sorted placed list and updates the floor counts and the stack offset. For a small element,
    /// it may merge four small ones into one block.
    /// </summary>
    public void AddElementPlaced(GameObject gameObj)
    {

        ElementScript ES = gameObj.GetComponent<ElementScript>();
        if (ES.Big)
        {
            ListElementsInWave.Remove(gameObj);
            InsertPlacedElement(gameObj);

            // One slot on this floor is now occupied; UpdatePositionY relies on this count to find
            // the first floor that is not full.
            NbElementsFloor[gameObj.GetComponent<ElementScript>().Floor]--;
            UpdatePositionY();

            DisplayStakeQuantity();
        }
        else
        {
            ListSmallElementInWave.Remove(gameObj);
            InsertPlacedSmallElement(gameObj);
            // At four or more small placed elements, the four with the lowest places are merged
            // into a new big block worth four times the value of the element just placed. The
            // block is added to ListElements, so MoveElements then handles it like any other big
            // element.
            if (ListSmallElementsPlaced.Count >= 4)
            {
                int ToRemove = ListSmallElementsPlaced.Count - 4;
                GameObject FourElements = new GameObject("Four Elements");
                FourElements.transform.position = SkeletalSmallMesh[1].transform.position;
                ElementScript ES2 = FourElements.AddComponent<ElementScript>();
                ES2.Value = 4 * ES.Value;
                ES2.Big = true;
                ES2.SkeletalScript = this;
                ES2.FourElements = true;
                FourElementsBlockScript FourBlock = FourElements.AddComponent<FourElementsBlockScript>();

                FourElements.transform.parent = Elements.transform;
                ListElements.Insert(0, FourElements);

                // Removing from index 0 until the count drops to Count minus 4 takes exactly four
                // elements, the lowest places first. Each of them is flagged destroyed and not
                // moving, and becomes owned by the block.
                while (ListSmallElementsPlaced.Count > ToRemove)
                {
                    ElementScript ES3 = ListSmallElementsPlaced[0].GetComponent<ElementScript>();
                    ES3.Destroyed = true;
                    ES3.MoveToWave = false;
                    ES3.Moving = false;

                    FourBlock.Add(ListSmallElementsPlaced[0]);
                    ListSmallElementsPlaced.RemoveAt(0);
                }
            }
        }
    }

    /// <summary>
    /// Per-frame update for normal play. It scrolls and culls elements, hands elements over at x
    /// &lt; 25, makes the slots follow the water, applies pops, and pins placed elements to their
    /// slots. It also runs the tremble timer, eases the stack offset and recycles finished
    /// explosions. Elements left of XpositionToDestroy are destroyed.
    /// </summary>
    public void MoveElements(float XpositionToDestroy, float MoveSpeed)
    {
        for (int i = 0; i < ListElements.Count; i++)
        {
            // After RemoveAt, the i-- makes sure the element that shifted into this index is still
            // visited.
            if (ListElements[i].transform.position.x < XpositionToDestroy)
            {
                DestroyElement(ListElements[i]);
                ListElements.RemoveAt(i);
                i--;
            }
            else
            {
                ElementScript ES = ListElements[i].GetComponent<ElementScript>();
                if (ES.Moving)
                {
                    ListElements[i].transform.position -= new Vector3(MoveSpeed * Time.deltaTime, 0, 0);
                }
                if (ES.Animated)
                {
                	// Animated elements switch to their pre-wave animation once they pass x 85.
                	if (ListElements[i].transform.position.x < 85)
					{
						ES.SetAnimBeforeWave();	
				    }
                }
                // Only elements that are free (not destroyed, not queued and not placed) get a
                // slot, and each does so once when it first goes below x 25.
                if (!ES.Destroyed && !ES.MoveToWave && !ES.Placed)
                {
                    if (ListElements[i].transform.position.x < 25)
                    {
                        if (ES.Big)
                        {
                            MoveToWave(ListElements[i]);
                        }
                        else
                        {
                            MoveSmallElementToWave(ListElements[i]);
                        }

                    }
                }
                if (ES.MoveToWave)
                {
                    ES.MoveElement();
                }
            }
        }

        // Slots move by the water's height change since the last frame. For example, SurfaceY 2
        // and a new height of 3.5 raise every slot by 1.5. This only works because SurfaceY is
        // updated after both loops.
        for (int i = 0; i < SkeletalBigMesh.Count; i++)
        {
            SkeletalBigMesh[i].Element.transform.position += new Vector3(0, Water.SineWaves[21].BaseCoord.y - SurfaceY, 0);
        }

        for (int i = 0; i < SkeletalSmallMesh.Count; i++)
        {
            SkeletalSmallMesh[i].transform.position += new Vector3(0, Water.SineWaves[21].BaseCoord.y - SurfaceY, 0);
        }

        SurfaceY = Water.SineWaves[21].BaseCoord.y;

        // The shared pop explosion hides itself after frame 14.
        if (ExplosionGameObject.GetComponent<AnimPlayerScript>().Index > 14)
        {
            ExplosionGameObject.GetComponent<AnimPlayerScript>().enabled = false;
            ExplosionGameObject.transform.GetChild(0).renderer.enabled = false;
        }

        // Pops wait here, not in SetPopValue, and are skipped once the game-over animation is
        // running.
        if (PopValue > 0 && !AnimGameOver)
        {
            PopElements();
        }

        // Destroyed entries are dropped from the placed list here and set moving, so they scroll
        // away through ListElements.
        for (int i = 0; i < ListSmallElementsPlaced.Count; i++)
        {
            ElementScript ES = ListSmallElementsPlaced[i].GetComponent<ElementScript>();
            if (ES.Destroyed)
            {
                ES.Moving = true;
                ListSmallElementsPlaced.RemoveAt(i);
                i--;
            }else
            {
                ListSmallElementsPlaced[i].transform.position = ES.SkeletalElement.transform.position;

                // The slot is nudged, not the element, so the element follows it on the next
                // frame. The nudge alternates between -1 and +1, so two toggles cancel out.
                if (Critical && ActiveTremble)
                {
                    if (Tremble)
                    {
                        ES.SkeletalElement.transform.position -= new Vector3(1, 0, 0);
                    }else
                    {
                        ES.SkeletalElement.transform.position += new Vector3(1, 0, 0);
                    }
                }
            }
        }

        for (int i = 0; i < ListElementsPlaced.Count; i++)
        {
            ElementScript ES = ListElementsPlaced[i].GetComponent<ElementScript>();
            if (ES.Destroyed)
            {
                ES.Moving = true;
                ListElementsPlaced.RemoveAt(i);
                i--;

                DisplayStakeQuantity();
            }else
            {
                // Placed big elements sit at their slot plus the shared eased offset; small ones
                // do not use the offset.
                ListElementsPlaced[i].transform.position = ES.SkeletalElement.transform.position + new Vector3(PositionX, PositionY, 0);

                if (Critical && ActiveTremble)
                {
                    if (Tremble)
                    {
                        ES.SkeletalElement.transform.position -= new Vector3(1, 0, 0);
                    }
                    else
                    {
                        ES.SkeletalElement.transform.position += new Vector3(1, 0, 0);
                    }
                }
            }
        }
        
        // ActiveTremble was already read by the loops above, so a toggle made here takes effect on
        // the next frame and lasts for exactly that frame.
        if (Critical)
        {
            if (DeltaTimeAccumulatedTremble > TrembleTime)
            {
                Tremble = !Tremble;
                ActiveTremble = true;
                DeltaTimeAccumulatedTremble = 0f;
            }else
            {
                ActiveTremble = false;
                DeltaTimeAccumulatedTremble += Time.deltaTime;
            }
        }

        // Child 1 of the wave is kept on water point 3, 10 units further along z.
        Wave.transform.GetChild(1).position = Water.ListPoints[3].Coord + new Vector3(0, 0, 10);

        if (AccumulatedDeltaTimeParticle > 0.2f)
        {
            Wave.transform.GetChild(0).particleEmitter.emit = false;
        }
        else
        {
            AccumulatedDeltaTimeParticle += Time.deltaTime;
        }

        // Each axis steps by its share of the normalized delta times UpSpeed, and only while that
        // axis is off by more than 1 unit. For example, a delta of (0, 20) at UpSpeed 50 and 20 ms
        // per frame moves PositionY by 1 per frame.
        Vector3 Delta = new Vector3(NewPositionX - PositionX,NewPositionY - PositionY,0);
        float MoveX = Delta.normalized.x * UpSpeed * Time.deltaTime;
        if (Delta.x > 1f || Delta.x < -1f)
        {
            PositionX +=MoveX;
        }
        
        float MoveY = Delta.normalized.y * UpSpeed * Time.deltaTime;
        if (Delta.y > 1f || Delta.y < -1f)
        {
            PositionY += MoveY;
        }



        // Returns explosions spawned by DestroyAllElements to the factory once their animation
        // passes frame 14.
        for (int i = 0; i < ListExplosion.Count; i++)
        {
            if (ListExplosion[i].Index > 14)
            {
                Factory.DestroyExplosion(ListExplosion[i].gameObject);
                ListExplosion.RemoveAt(i);
                i--;
            }
        }

        Wave.UpdateVertex();
    }

    /// <summary>
    /// Returns the earliest queued big element, or null when none is queued.
    /// </summary>
    public GameObject GetFirstElement()
    {
        if (ListElementsInWave.Count > 0)
        {
            return ListElementsInWave[0];
        }else
        {
            return null;
        }
    }

    /// <summary>
    /// Pops add up until the next MoveElements call applies them. Each request replays the shared
    /// explosion 55 units left of the player.
    /// </summary>
    public void SetPopValue(int Value)
    {
        PopValue += Value;
        ExplosionGameObject.transform.position = Player.transform.position - new Vector3(55,0,0);
        AnimPlayerScript Anim = ExplosionGameObject.GetComponent<AnimPlayerScript>();
        Anim.ReInitAnim();
        Anim.enabled = true;
        ExplosionGameObject.transform.GetChild(0).renderer.enabled = true; 
    }

    /// <summary>
    /// Pops placed elements from the highest place downward, up to PopValue of them. With 5 placed
    /// and PopValue 2, indexes 4 and 3 are popped. Popped entries remain in ListElementsPlaced,
    /// only flagged, until MoveElements removes them, which keeps index 0 valid for
    /// UpdatePositionY. Any surplus is discarded when PopValue is zeroed.
    /// </summary>
    public void PopElements()
    {
        for (int i = ListElementsPlaced.Count - 1; (PopValue > 0) && (i >= 0); i--)
        {
            ElementScript ES = ListElementsPlaced[i].GetComponent<ElementScript>();
            ES.Moving = true;
            ES.MoveToWave = false;
            ES.Destroyed = true;
            // The freed slot makes its floor not full again, and UpdatePlace moves queued elements
            // above it down by one place.
            NbElementsFloor[ES.Floor]++;
            UpdatePlace(ES.Place);

            if (ES.FourElements)
            {
                FourElementsBlockScript FourBlock = ListElementsPlaced[i].GetComponent<FourElementsBlockScript>();
                FourBlock.Destroy();
            }
            UpdatePositionY();
            PopValue -= 1;
        }

        PopValue = 0;
        
    }
    
    /// <summary>
    /// Horizontal target for a stack filled past floor 5, measured from the slot x of the lowest
    /// placed element. Step 1 adds 10 and step 2 adds 20. Above 2 it adds (Step - 1) * 3 + 22.5, so
    /// step 3 adds 28.5 and step 5, the maximum, adds 34.5.
    /// </summary>
    void UpdatePositionX(int Step)
    {
        if (Step > 2)
        {
             NewPositionX = SurfaceX + ListElementsPlaced[0].GetComponent<ElementScript>().SkeletalElement.transform.position.x + (Step - 1) * 3 + (7.5f * 3);
        }else
        {
            NewPositionX = SurfaceX + ListElementsPlaced[0].GetComponent<ElementScript>().SkeletalElement.transform.position.x + Step * 10;
        }
    }
    
	/// <summary>
	/// Recomputes the target offset and the critical state from the floor counts.
	/// ListElementsPlaced must not be empty, because index 0 supplies the reference slot.
	/// </summary>
	void UpdatePositionY()
	{
        // i becomes the index of the first floor that still has an empty slot, or the floor count
        // when every floor is full.
        int i = 0;
        for (; i < NbElementsFloor.Count; i++)
        {
            if(NbElementsFloor[i] == 0)
                continue;
            else
                break;
        }
        
        // For example, SurfaceY 0, a reference slot y of -60 and i = 2 give 60 + 10 + 5 = 75.
        NewPositionY = SurfaceY -ListElementsPlaced[0].GetComponent<ElementScript>().SkeletalElement.transform.position.y + (i - 1) * 10 + 5;

        // The cap only limits the horizontal shift, so that UpdatePositionX gets a step of at most
        // 5; the vertical target has already used the uncapped i.
        if (i > 10)
        {
            i = 10;
        }

        if (i > 5)
        {
            UpdatePositionX(i - 5);
        }else
        {
            NewPositionX = SurfaceX + ListElementsPlaced[0].GetComponent<ElementScript>().SkeletalElement.transform.position.x;
        }
        
	    // Uses the full placed count, including entries flagged destroyed that MoveElements has
	    // not removed yet.
	    if (ListElementsPlaced.Count >= CriticalCount)
        {
            Critical = true;
            Player.SetBubble(1);
        }else
        {
            Critical = false;
            Player.DeactivateBubble(1);
        }
	}

    /// <summary>
    /// Moves each queued element above the freed place down by one place, then re-reads its slot
    /// and floor. For example, freeing place 3 turns queued places 4 and 5 into 3 and 4.
    /// </summary>
    void UpdatePlace(int PlaceFree)
    {
        for(int i =0; i < ListElementsInWave.Count;i++)
        {
            ElementScript ES = ListElementsInWave[i].GetComponent<ElementScript>();
            if (ES.Place > PlaceFree)
            {
                ES.Place -= 1;
            }
            SkeletalElement SE = GetSkeletalElement(ES.Place);
            ES.SkeletalElement = SE.Element;
            ES.Floor = SE.Floor;
        }
    }

    /// <summary>
    /// Starts the game-over sequence. It plays the wave animation, freezes this object's animations
    /// at their current frame, blocks pending pops, and lets the player move through
    /// MoveElementsGameOver.
    /// </summary>
    public void SetGameOver()
    {
		Wave.animation.Play("WaveAnimation");
        SetAnimationSpeed(0, this.animation, false);
        AnimGameOver = true;

        DestroySkeleton();
        PlayerMove = true;
    }

    /// <summary>
    /// Sends every element toward the wave and ends normal play. Element i aims at odd wave vertex
    /// 1 + 2i, placed at x * 2 + 100 and y -40. Past SineWaves.Count * 2 the index wraps around
    /// once. With 30 sine waves, element 30 maps to vertex 61 - 60 = 1.
    /// </summary>
    public void DestroySkeleton()
    {
        for (int i = 0; i < ListElements.Count; i++)
        {
            ElementScript ES = ListElements[i].GetComponent<ElementScript>();
            if (1 + i * 2 < Water.SineWaves.Count * 2)
            {
                ES.NewPosition = new Vector3(Wave.GetComponent<WaveScript>().GetVertices(1 + i * 2).x * 2 + 100, -40, ListElements[i].transform.position.z);
            }
            else
            {
                ES.NewPosition = new Vector3(Wave.GetComponent<WaveScript>().GetVertices((1 + i * 2) - Water.SineWaves.Count * 2).x * 2 + 100, -40, ListElements[i].transform.position.z);
            }
            ES.GameOverSpeed = 5;

            if (ES.FourElements)
            {
                FourElementsBlockScript FourBlock = ListElements[i].GetComponent<FourElementsBlockScript>();
                FourBlock.Destroy();
            }



            if (ES.Animated)
            {
                ES.SetAnimInWave();
            }
        }

        // From here on, MoveElementsGameOver follows its wave-tracking branch.
        MoveGameOver = true;
        Player.SetGameOver();
        Wave.transform.GetChild(0).particleEmitter.emit = false;
        Wave.transform.GetChild(1).particleEmitter.emit = false;
        Water.SetGameOver();

        ExplosionGameObject.GetComponent<AnimPlayerScript>().enabled = false;
        ExplosionGameObject.transform.GetChild(0).renderer.enabled = false;
        
        // The collapse sound plays once on the slot root.
        SkeletalRootAudioSource.clip = BreakStakeSound;
        SkeletalRootAudioSource.loop = false;
        SkeletalRootAudioSource.volume = 1;
        SkeletalRootAudioSource.Play();
    }

    /// <summary>
    /// Per-frame update during game over. Once DestroySkeleton has run, floating elements track
    /// their wave vertex in world space (vertex times the wave's scale, plus its position), and
    /// each element moves toward its target. Before that, the stack keeps following the water and
    /// trembles by ±1 on every frame, without the timer that MoveElements uses.
    /// </summary>
    public void MoveElementsGameOver()
    {
       
        if (MoveGameOver)
        {
            for (int i = 0; i < ListElements.Count; i++)
            {
               
				ElementScript ES = ListElements[i].GetComponent<ElementScript>();
                if (ES != null)
                {
                    // Floating elements retarget on every frame because the wave vertices move.
                    // The wrapped branch sits 10 units higher.
                    if (ES.Floating)
                    {
                        if (1 + i * 2 < Water.SineWaves.Count * 2)
                        {
                            ES.NewPosition = new Vector3(Wave.GetComponent<WaveScript>().GetVertices(1 + i * 2).x  * Wave.transform.localScale.x + Wave.transform.position.x, Wave.GetComponent<WaveScript>().GetVertices(1 + i * 2).y  * Wave.transform.localScale.y + Wave.transform.position.y, ListElements[i].transform.position.z);
						}
                        else
                        {
                            ES.NewPosition = new Vector3(Wave.GetComponent<WaveScript>().GetVertices((1 + i * 2) - Water.SineWaves.Count * 2).x * Wave.transform.localScale.x + Wave.transform.position.x, Wave.GetComponent<WaveScript>().GetVertices((1 + i * 2) - Water.SineWaves.Count * 2).y * Wave.transform.localScale.y + Wave.transform.position.y +10, ListElements[i].transform.position.z);
                        }
                    }
                    ES.MoveElementGameOver();
                }
            }
            
            if (PlayerMove)
            {
                Player.MoveGameOver();
            }
        }
        else
        {
            // This branch copies the slot-following, pinning and offset easing from MoveElements,
            // but toggles Tremble on every call.
            for (int i = 0; i < SkeletalBigMesh.Count; i++)
            {
                SkeletalBigMesh[i].Element.transform.position += new Vector3(0, Water.SineWaves[21].BaseCoord.y - SurfaceY, 0);
            }

            for (int i = 0; i < SkeletalSmallMesh.Count; i++)
            {
                SkeletalSmallMesh[i].transform.position += new Vector3(0, Water.SineWaves[21].BaseCoord.y - SurfaceY, 0);
            }

            SurfaceY = Water.SineWaves[21].BaseCoord.y;
            
            for (int i = 0; i < ListSmallElementsPlaced.Count; i++)
            {
                ElementScript ES = ListSmallElementsPlaced[i].GetComponent<ElementScript>();
                if (!ES.Destroyed)
                {
                    ListSmallElementsPlaced[i].transform.position = ES.SkeletalElement.transform.position;
                }

                if (Tremble)
                {
                    ES.SkeletalElement.transform.position -= new Vector3(1, 0, 0);
                }
                else
                {
                    ES.SkeletalElement.transform.position += new Vector3(1, 0, 0);
                }
            }

            // This is called before the placed big elements are pinned, so they use an offset
            // eased toward the freshly computed target.
            UpdatePositionY();

            for (int i = 0; i < ListElementsPlaced.Count; i++)
            {
                ElementScript ES = ListElementsPlaced[i].GetComponent<ElementScript>();
                if (!ES.Destroyed)
                {
                    ListElementsPlaced[i].transform.position = ES.SkeletalElement.transform.position + new Vector3(PositionX, PositionY, 0);

                }

                if (Tremble)
                {
                    ES.SkeletalElement.transform.position -= new Vector3(1, 0, 0);
                }
                else
                {
                    ES.SkeletalElement.transform.position += new Vector3(1, 0, 0);
                }
            }

            Tremble = !Tremble;

            Vector3 Delta = new Vector3(NewPositionX - PositionX, NewPositionY - PositionY, 0);
            float MoveX = Delta.normalized.x * UpSpeed * Time.deltaTime;
            if (Delta.x > 1f || Delta.x < -1f)
            {
                PositionX += MoveX;
            }

            float MoveY = Delta.normalized.y * UpSpeed * Time.deltaTime;
            if (Delta.y > 1f || Delta.y < -1f)
            {
                PositionY += MoveY;
            }
        }
        
        for (int i = 0; i < ListExplosion.Count; i++)
        {
            if (ListExplosion[i].Index > 14)
            {
                Factory.DestroyExplosion(ListExplosion[i].gameObject);
                ListExplosion.RemoveAt(i);
                i--;
            }
        }

        Wave.UpdateVertex();
    }
	
	/// <summary>
	/// Flags every queued and placed element, big and small, as destroyed and moving, so that they
	/// scroll away. It empties both queued lists, breaks up four-element blocks, resets the stack
	/// offset to zero and clears the critical state. The placed lists keep their entries until
	/// MoveElements drops the flagged ones.
	/// </summary>
	public void PopAllElements() {
			
					while (ListSmallElementInWave.Count > 0)
                {
                    ElementScript ES = ListSmallElementInWave[0].GetComponent<ElementScript>();
                    ES.Moving = true;
                    ES.Destroyed = true;
                    ES.MoveToWave = false;
                    ListSmallElementInWave.RemoveAt(0);
                }
			
					while (ListElementsInWave.Count > 0)
					{
					ElementScript ES = ListElementsInWave[0].GetComponent<ElementScript>();
					ES.Moving = true;
					ES.Destroyed = true;
					ES.MoveToWave = false;
					ListElementsInWave.RemoveAt(0);
	
					DisplayStakeQuantity();
                }
			
                for (int i = 0; i < ListSmallElementsPlaced.Count; i++)
                {
                    ElementScript ES = ListSmallElementsPlaced[i].GetComponent<ElementScript>();
                    ES.Moving = true;
                    ES.Destroyed = true;
                    ES.MoveToWave = false;
                }
			
					for (int i = 0; i < ListElementsPlaced.Count; i++)
					{
					ElementScript ES = ListElementsPlaced[i].GetComponent<ElementScript>();
					ES.Moving = true;
					ES.Destroyed = true;
					ES.MoveToWave = false;
					
					if (ES.FourElements)
					{
						FourElementsBlockScript FourBlock = ListElementsPlaced[i].GetComponent<FourElementsBlockScript>();
						FourBlock.Destroy();
					}
				
					}
	
					PositionY = 0;
					NewPositionY = 0;
					PositionX = 0;
					NewPositionX = 0;
	
					Critical = false;
					Player.DeactivateBubble(1);
				}
				
					
    /// <summary>
    /// Destroys every element with an explosion each, then rebuilds the floor counts and the
    /// vertical target against the current water height.
    /// </summary>
    public void ClearScreen()
    {
        DestroyAllElements(true);


        InitFloorCount();
        NewPositionY = SurfaceY - SkeletalBigMesh[0].Element.transform.position.y;

        Critical = false;
        Player.DeactivateBubble(1);
    }

    /// <summary>
    /// Spawns and starts an explosion at the given position. It is not added to ListExplosion, so
    /// the cleanup loops here never recycle it.
    /// </summary>
    public AnimPlayerScript AddExplosion(Vector3 Position)
    {
        GameObject Exp = Factory.InstantiateExplosion(Position);
        AnimPlayerScript Anim = Exp.GetComponent<AnimPlayerScript>();
        Anim.enabled = true;
        Anim.ReInitAnim();
        Exp.transform.GetChild(0).renderer.enabled = true;

        return Anim;
    }

    /// <summary>
    /// Empties all tracking lists without touching the objects in them, then destroys each element
    /// through DestroyElement. When Bomb is true, it also spawns a tracked explosion at a fixed
    /// offset from each element.
    /// </summary>
    private void DestroyAllElements(bool Bomb)
    {
        while (ListSmallElementsPlaced.Count > 0)
        {
                ListSmallElementsPlaced.RemoveAt(0);
        }

        while (ListElementsPlaced.Count > 0)
        {
                ListElementsPlaced.RemoveAt(0);
        }

        while (ListSmallElementInWave.Count > 0)
        {
                ListSmallElementInWave.RemoveAt(0);
        }

        while (ListElementsInWave.Count > 0)
        {
                ListElementsInWave.RemoveAt(0);
        }
        DisplayStakeQuantity();

        while (ListElements.Count > 0)
        {
            if (Bomb)
            {
                GameObject Exp = Factory.InstantiateExplosion(ListElements[0].transform.position + new Vector3(-15.9f, 5.54f, 0));
                AnimPlayerScript Anim = Exp.GetComponent<AnimPlayerScript>();
                Anim.enabled = true;
                Anim.ReInitAnim();
                Exp.transform.GetChild(0).renderer.enabled = true;
                ListExplosion.Add(Anim);

            }
                DestroyElement(ListElements[0]);
                ListElements.RemoveAt(0);
        }
    }

    /// <summary>
    /// Returns to the starting state. It destroys all elements quietly, rebuilds the slots, rewinds
    /// the slot root to its starting pose, restores the wave, and restarts this object's animation
    /// unless a continue is in progress.
    /// </summary>
    public void Reset()
    {
        DestroyAllElements(false);
        while (SkeletalBigMesh.Count > 0)
        {
            Destroy(SkeletalBigMesh[0].Element);
            SkeletalBigMesh.RemoveAt(0);
        }

        while (SkeletalSmallMesh.Count > 0)
        {
            Destroy(SkeletalSmallMesh[0]);
            SkeletalSmallMesh.RemoveAt(0);
        }
        SkeletalRoot.animation.Stop();
        SkeletalRoot.animation.Rewind();
        SkeletalRoot.transform.position = new Vector3(-110, -80, 0);
        SkeletalRoot.transform.rotation = Quaternion.identity;
        InitSkeletalMesh();
        // InitSkeletalMesh computed NewPositionY with the old SurfaceY, so the targets are
        // recomputed once SurfaceY is zero.
        SurfaceY = 0;

        PositionY = 0;
        NewPositionY = SurfaceY - SkeletalBigMesh[0].Element.transform.position.y;
        PositionX = 0;
        NewPositionX = SurfaceX + SkeletalBigMesh[0].Element.transform.position.x;
        Critical = false;
        Player.DeactivateBubble(1);

        MoveGameOver = false;
        AnimGameOver = false;

        // Setting the speed back to 1 and jumping to the end before Stop and Rewind leaves the
        // wave animation ready to play again from the start.
        SetAnimationSpeed(1, Wave.animation, true);
        Wave.transform.GetChild(1).particleEmitter.emit = true;

        Wave.animation.Stop();
        Wave.animation.Rewind();
		SetAnimationSpeed(1, this.animation, false);
        PlayerMove = false;

        // After Continue, this object's animation is left alone; the flag is then cleared, so the
        // next Reset restarts it.
        if(!Wave.IsContinue)
        {
            this.animation.Stop();
            this.animation.Rewind();
            this.animation.Play();
        }

        Wave.IsContinue = false;
        PlayerMove = false;
    }
	
	/// <summary>
	/// Resumes after game over: it marks the wave as continuing, starts every element's move down
	/// and plays the continue animation.
	/// </summary>
	public void Continue() {
        Wave.IsContinue = true;
        MoveBackAllElements();
		Wave.animation.Play("WaveContinueAnimation");
	}
	
    /// <summary>
    /// Sets the speed of every state in Anim; when GoToEnd is true, it also jumps each state to its
    /// last frame.
    /// </summary>
    public void SetAnimationSpeed(float Speed, Animation Anim, bool GoToEnd)
    {
        foreach (AnimationState item in Anim)
        {
            item.speed = Speed;
            
            if (GoToEnd)
            {
                item.time = item.length;
            }
        }
    }

    /// <summary>
    /// Sends an element back to the matching factory method based on its tag. Any other tag, such
    /// as a four-element block's untagged object, is destroyed outright.
    /// </summary>
    public void DestroyElement(GameObject Element)
    {
        if (Element.tag == "Malus")
        {
            Factory.DestroyMalus(Element);
        }
        else if (Element.tag == "SmallElement")
        {
            Factory.DestroySmallElement(Element);
        }
        else if (Element.tag == "Element")
        {
            Factory.DestroyElement(Element);
        }
        else
        {
            Destroy(Element);
        }
    }

    /// <summary>
    /// Starts the move-down of every live element for a continue.
    /// </summary>
    private void MoveBackAllElements()
    {
        DisplayStakeQuantity();
        for (int i = 0; i < ListElements.Count; i++)
        {
            ListElements[i].GetComponent<ElementScript>().SetMoveDownGameOver();
        }
    }
	
	
    /// <summary>
    /// Called from the places where the number of queued or placed big elements changes.
    /// </summary>
    public void DisplayStakeQuantity()
    {
    }
}
