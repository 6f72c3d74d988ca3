// Part of the engine stand-in: what the Unity player does around the scripts (the scene, the lifecycle, the frame loop, level loading),
// and the hooks the host uses (register levels, set platform, seed and prefs file, feed input, step a frame).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class UnityPlayer
	{
		private static readonly List<GameObject> ms_oScene = new List<GameObject>();
		private static readonly List<Object> ms_oPendingDestroys = new List<Object>();
		private static readonly SortedDictionary<int, KeyValuePair<string, Action>> ms_oLevels = new SortedDictionary<int, KeyValuePair<string, Action>>();
		private static bool ms_bBuilding;
		private static int ms_iPendingLevel = -1;

		/// <summary>
		/// The player reports IPhonePlayer until the host sets another value; in Unity the platform
		/// is the one the player actually runs on.
		/// </summary>
		public static RuntimePlatform platform = RuntimePlatform.IPhonePlayer;
		public static int loadedLevel { get; private set; }
		public static bool quitRequested;

		#region Host hooks
		public static void RegisterLevel(int a_iIndex, string a_sName, Action a_rBuilder)
		{
			ms_oLevels[a_iIndex] = new KeyValuePair<string, Action>(a_sName, a_rBuilder);
		}

		public static void SetSeed(int a_iSeed)
		{
			Random.seed = a_iSeed;
		}

		/// The file PlayerPrefs is read from and saved to.
		public static void OpenPrefs(string a_sFile)
		{
			PlayerPrefs.Open(a_sFile);
		}

		/// Touch / mouse button 0, as it is from the next frame on (position in pixels, y up).
		public static void Touch(bool a_bHeld, Vector2 a_f2Position)
		{
			Input.Feed(a_bHeld, a_f2Position);
		}

		/// A key pressed in the next frame.
		public static void Key(KeyCode a_eKey)
		{
			Input.FeedKey(a_eKey);
		}

		/// Loads the first level, as the player does when it starts.
		public static void Start(int a_iLevel)
		{
			LoadLevelNow(a_iLevel);
		}

		/// Makes an object (and its children) a prefab: an asset template that Instantiate copies, not part of the scene.
		public static GameObject MakePrefab(GameObject a_rGameObject)
		{
			ForHierarchy(a_rGameObject, delegate(GameObject rGameObject) { rGameObject.m_bInScene = false; });
			ms_oScene.RemoveAll(delegate(GameObject rGameObject) { return !rGameObject.m_bInScene; });
			a_rGameObject.transform.SetParentLocal(null);
			return a_rGameObject;
		}

		/// Every active object of the scene, in creation order.
		public static List<GameObject> SceneObjects()
		{
			return ms_oScene;
		}

		/// Destroys the scene and forgets the levels, time and input (for tests that start over in the same process).
		public static void Reset()
		{
			foreach(GameObject rGameObject in ms_oScene.ToArray())
			{
				DestroyNow(rGameObject);
			}
			ms_oScene.Clear();
			ms_oPendingDestroys.Clear();
			ms_oLevels.Clear();
			ms_iPendingLevel = -1;
			loadedLevel = 0;
			quitRequested = false;
			platform = RuntimePlatform.IPhonePlayer;
			Time.Reset();
			Input.Reset();
			Resources.Clear();
		}

		/// One frame, in Unity's order.
		public static void Step()
		{
			Input.NextFrame();
			Time.Advance();
			foreach(MonoBehaviour rBehaviour in RunningBehaviours())
			{
				if(IsRunning(rBehaviour))
				{
					StartOnce(rBehaviour);
				}
			}
			// FixedUpdate runs exactly once per stepped frame here; Unity runs it zero or more
			// times per frame, once for each fixed time step that has passed.
			RunLoop(1);
			RunLoop(2);
			foreach(GameObject rGameObject in ms_oScene.ToArray())
			{
				Animation rAnimation = rGameObject.m_bActive ? rGameObject.GetComponent<Animation>() : null;
				if(rAnimation != null && rAnimation.enabled)
				{
					rAnimation.Step(Time.deltaTime);
				}
			}
			RunLoop(3);
			GUI.BeginFrame();
			// OnGUI is called once per frame here; Unity calls it once for each GUI event, such as
			// layout and repaint, so often several times per frame.
			RunLoop(4);
			ProcessDestroys();
			if(ms_iPendingLevel >= 0)
			{
				LoadLevelNow(ms_iPendingLevel);
			}
		}
		#endregion

		#region Levels
		internal static string LevelName(int a_iIndex)
		{
			KeyValuePair<string, Action> oLevel;
			return ms_oLevels.TryGetValue(a_iIndex, out oLevel) ? oLevel.Key : "";
		}

		internal static int LevelIndex(string a_sName)
		{
			foreach(KeyValuePair<int, KeyValuePair<string, Action>> rPair in ms_oLevels)
			{
				if(rPair.Value.Key == a_sName)
				{
					return rPair.Key;
				}
			}
			Debug.LogError("Level '" + a_sName + "' couldn't be loaded");
			return -1;
		}

		internal static void RequestLevel(int a_iIndex)
		{
			if(ms_oLevels.ContainsKey(a_iIndex))
			{
				ms_iPendingLevel = a_iIndex;
			}
			else if(a_iIndex >= 0)
			{
				Debug.LogError("Level " + a_iIndex + " couldn't be loaded");
			}
		}

		private static void LoadLevelNow(int a_iIndex)
		{
			ms_iPendingLevel = -1;
			foreach(GameObject rGameObject in ms_oScene.ToArray())
			{
				if(rGameObject.transform.parent == null && !rGameObject.m_bDontDestroyOnLoad)
				{
					DestroyNow(rGameObject);
				}
			}
			ms_oScene.RemoveAll(delegate(GameObject rGameObject) { return rGameObject.m_bDestroyed; });
			loadedLevel = a_iIndex;
			Console.WriteLine("[level] " + a_iIndex + " " + LevelName(a_iIndex));
			ms_bBuilding = true;
			try
			{
				ms_oLevels[a_iIndex].Value();
			}
			finally
			{
				ms_bBuilding = false;
			}
			foreach(GameObject rGameObject in ms_oScene.ToArray())
			{
				WakeObject(rGameObject);
			}
			foreach(GameObject rGameObject in ms_oScene.ToArray())
			{
				if(rGameObject.m_bActive && !rGameObject.m_bDestroyed)
				{
					foreach(Component rComponent in rGameObject.m_oComponents.ToArray())
					{
						if(rComponent is MonoBehaviour && !rComponent.m_bDestroyed)
						{
							Messages.Send(rComponent, "OnLevelWasLoaded", a_iIndex);
						}
					}
				}
			}
		}
		#endregion

		#region Lifecycle
		internal static void AddToScene(GameObject a_rRoot)
		{
			ForHierarchy(a_rRoot, delegate(GameObject rGameObject)
			{
				rGameObject.m_bInScene = true;
				ms_oScene.Add(rGameObject);
			});
			if(!ms_bBuilding)
			{
				ForHierarchy(a_rRoot, WakeObject);
			}
		}

		private static void ForHierarchy(GameObject a_rGameObject, Action<GameObject> a_rAction)
		{
			a_rAction(a_rGameObject);
			foreach(Transform rChild in a_rGameObject.transform.m_oChildren.ToArray())
			{
				ForHierarchy(rChild.gameObject, a_rAction);
			}
		}

		private static void WakeObject(GameObject a_rGameObject)
		{
			if(!a_rGameObject.m_bActive || a_rGameObject.m_bDestroyed || !a_rGameObject.m_bInScene)
			{
				return;
			}
			foreach(Component rComponent in a_rGameObject.m_oComponents.ToArray())
			{
				WakeComponent(rComponent);
			}
		}

		/// Awake once, then OnEnable, when its object is first active.
		private static void WakeComponent(Component a_rComponent)
		{
			MonoBehaviour rBehaviour = a_rComponent as MonoBehaviour;
			if(rBehaviour != null && !rBehaviour.m_bAwoken && !rBehaviour.m_bDestroyed)
			{
				rBehaviour.m_bAwoken = true;
				Messages.Send(rBehaviour, "Awake", null);
				if(rBehaviour.m_bEnabled && rBehaviour.gameObject.m_bActive && !rBehaviour.m_bOnEnableCalled)
				{
					rBehaviour.m_bOnEnableCalled = true;
					Messages.Send(rBehaviour, "OnEnable", null);
				}
			}
			Animation rAnimation = a_rComponent as Animation;
			if(rAnimation != null && rAnimation.playAutomatically && !rAnimation.isPlaying)
			{
				rAnimation.Play();
			}
		}

		internal static void OnComponentAdded(Component a_rComponent)
		{
			if(!ms_bBuilding && a_rComponent.gameObject.m_bActive)
			{
				WakeComponent(a_rComponent);
			}
		}

		internal static void OnActiveChanged(GameObject a_rGameObject, bool a_bActive)
		{
			if(ms_bBuilding || a_rGameObject.m_bDestroyed)
			{
				return;
			}
			foreach(Component rComponent in a_rGameObject.m_oComponents.ToArray())
			{
				MonoBehaviour rBehaviour = rComponent as MonoBehaviour;
				if(a_bActive)
				{
					if(rBehaviour == null || !rBehaviour.m_bAwoken)
					{
						WakeComponent(rComponent);
					}
					else
					{
						OnEnabledChanged(rBehaviour);
					}
				}
				else if(rBehaviour != null)
				{
					OnEnabledChanged(rBehaviour);
				}
			}
		}

		/// OnEnable / OnDisable as the behaviour's enabled state and its object's active state change.
		internal static void OnEnabledChanged(Behaviour a_rBehaviour)
		{
			MonoBehaviour rBehaviour = a_rBehaviour as MonoBehaviour;
			if(rBehaviour == null || !rBehaviour.m_bAwoken || rBehaviour.m_bDestroyed || !rBehaviour.gameObject.m_bInScene)
			{
				return;
			}
			bool bRunning = rBehaviour.m_bEnabled && rBehaviour.gameObject.m_bActive;
			if(bRunning && !rBehaviour.m_bOnEnableCalled)
			{
				rBehaviour.m_bOnEnableCalled = true;
				Messages.Send(rBehaviour, "OnEnable", null);
			}
			else if(!bRunning && rBehaviour.m_bOnEnableCalled)
			{
				rBehaviour.m_bOnEnableCalled = false;
				Messages.Send(rBehaviour, "OnDisable", null);
			}
		}

		private static List<MonoBehaviour> RunningBehaviours()
		{
			List<MonoBehaviour> oRunning = new List<MonoBehaviour>();
			foreach(GameObject rGameObject in ms_oScene.ToArray())
			{
				if(!rGameObject.m_bActive || rGameObject.m_bDestroyed)
				{
					continue;
				}
				foreach(Component rComponent in rGameObject.m_oComponents)
				{
					MonoBehaviour rBehaviour = rComponent as MonoBehaviour;
					if(rBehaviour != null && rBehaviour.m_bEnabled && rBehaviour.m_bAwoken && !rBehaviour.m_bDestroyed)
					{
						oRunning.Add(rBehaviour);
					}
				}
			}
			return oRunning;
		}

		private static bool IsRunning(MonoBehaviour a_rBehaviour)
		{
			return a_rBehaviour.m_bEnabled && a_rBehaviour.gameObject.m_bActive && !a_rBehaviour.m_bDestroyed && !a_rBehaviour.gameObject.m_bDestroyed;
		}

		private static void StartOnce(MonoBehaviour a_rBehaviour)
		{
			if(!a_rBehaviour.m_bStarted)
			{
				a_rBehaviour.m_bStarted = true;
				Messages.Send(a_rBehaviour, "Start", null);
			}
		}

		/// 1 FixedUpdate, 2 Update, 3 LateUpdate, 4 OnGUI: each behaviour still running when its turn comes.
		private static void RunLoop(int a_iPhase)
		{
			foreach(MonoBehaviour rBehaviour in RunningBehaviours())
			{
				if(!IsRunning(rBehaviour))
				{
					continue;
				}
				StartOnce(rBehaviour);
				if(!rBehaviour.m_bLoopMessagesBound)
				{
					Messages.BindLoopMessages(rBehaviour);
				}
				Action rMessage = a_iPhase == 1 ? rBehaviour.m_rFixedUpdate : a_iPhase == 2 ? rBehaviour.m_rUpdate : a_iPhase == 3 ? rBehaviour.m_rLateUpdate : rBehaviour.m_rOnGUI;
				if(rMessage == null)
				{
					continue;
				}
				try
				{
					rMessage();
				}
				catch(Exception oException)
				{
					Messages.LogException(oException);
				}
			}
		}
		#endregion

		#region Destroy
		internal static void ScheduleDestroy(Object a_rObject)
		{
			if(!ms_oPendingDestroys.Contains(a_rObject))
			{
				ms_oPendingDestroys.Add(a_rObject);
			}
		}

		private static void ProcessDestroys()
		{
			while(ms_oPendingDestroys.Count > 0)
			{
				Object[] oDestroys = ms_oPendingDestroys.ToArray();
				ms_oPendingDestroys.Clear();
				foreach(Object rObject in oDestroys)
				{
					DestroyNow(rObject);
				}
			}
			ms_oScene.RemoveAll(delegate(GameObject rGameObject) { return rGameObject.m_bDestroyed; });
		}

		private static void DestroyNow(Object a_rObject)
		{
			if(a_rObject.m_bDestroyed)
			{
				return;
			}
			GameObject rGameObject = a_rObject as GameObject;
			if(rGameObject != null)
			{
				foreach(Component rComponent in rGameObject.m_oComponents.ToArray())
				{
					DestroyComponent(rComponent);
				}
				foreach(Transform rChild in rGameObject.transform.m_oChildren.ToArray())
				{
					DestroyNow(rChild.gameObject);
				}
				rGameObject.m_bDestroyed = true;
				rGameObject.transform.m_bDestroyed = true;
				if(rGameObject.transform.parent != null && !rGameObject.transform.parent.m_bDestroyed)
				{
					rGameObject.transform.SetParentLocal(null);
				}
				return;
			}
			Component rDestroyed = a_rObject as Component;
			if(rDestroyed != null && !(rDestroyed is Transform))
			{
				DestroyComponent(rDestroyed);
				rDestroyed.gameObject.m_oComponents.Remove(rDestroyed);
				return;
			}
			// A Transform reaches this line and is only flagged destroyed, with its object and the
			// other components left in place; Unity refuses to destroy a Transform and logs an
			// error instead.
			a_rObject.m_bDestroyed = true;
		}

		private static void DestroyComponent(Component a_rComponent)
		{
			if(a_rComponent.m_bDestroyed || a_rComponent is Transform)
			{
				return;
			}
			MonoBehaviour rBehaviour = a_rComponent as MonoBehaviour;
			if(rBehaviour != null)
			{
				if(rBehaviour.m_bOnEnableCalled)
				{
					rBehaviour.m_bOnEnableCalled = false;
					Messages.Send(rBehaviour, "OnDisable", null);
				}
				if(rBehaviour.m_bAwoken)
				{
					Messages.Send(rBehaviour, "OnDestroy", null);
				}
			}
			a_rComponent.m_bDestroyed = true;
		}
		#endregion
	}
}
