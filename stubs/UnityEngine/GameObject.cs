// Stand-in for UnityEngine.GameObject (Unity 3 semantics: `active` is per object).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> m_oComponents = new List<Component>();
		internal bool m_bActive = true;
		internal bool m_bInScene;
		internal bool m_bDontDestroyOnLoad;
		private Transform m_rTransform;

		public string tag = "Untagged";
		public int layer;

		public GameObject() : this("New Game Object")
		{
		}

		public GameObject(string a_sName) : this(a_sName, false)
		{
			UnityPlayer.AddToScene(this);
		}

		public GameObject(string a_sName, params Type[] a_oComponents) : this(a_sName)
		{
			foreach(Type rType in a_oComponents)
			{
				AddComponent(rType);
			}
		}

		internal GameObject(string a_sName, bool a_bDetached)
		{
			name = a_sName;
			m_rTransform = new Transform();
			AttachComponent(m_rTransform);
		}

		public GameObject gameObject
		{
			get { return this; }
		}

		public Transform transform
		{
			get { return m_rTransform; }
		}

		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public ParticleEmitter particleEmitter { get { return GetComponent<ParticleEmitter>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }

		public bool active
		{
			get { return m_bActive; }
			set
			{
				if(m_bActive == value)
				{
					return;
				}
				m_bActive = value;
				if(m_bInScene)
				{
					UnityPlayer.OnActiveChanged(this, value);
				}
			}
		}

		public void SetActiveRecursively(bool a_bActive)
		{
			active = a_bActive;
			foreach(Transform rChild in transform.m_oChildren.ToArray())
			{
				rChild.gameObject.SetActiveRecursively(a_bActive);
			}
		}

		internal void AttachComponent(Component a_rComponent)
		{
			a_rComponent.m_rGameObject = this;
			m_oComponents.Add(a_rComponent);
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type a_rType)
		{
			Component rComponent = (Component)Activator.CreateInstance(a_rType, true);
			Cloner.InitSerializedFields(rComponent);
			AttachComponent(rComponent);
			if(m_bInScene)
			{
				UnityPlayer.OnComponentAdded(rComponent);
			}
			return rComponent;
		}

		public T GetComponent<T>() where T : Component
		{
			return (T)GetComponent(typeof(T));
		}

		public Component GetComponent(Type a_rType)
		{
			foreach(Component rComponent in m_oComponents)
			{
				if(!rComponent.m_bDestroyed && a_rType.IsInstanceOfType(rComponent))
				{
					return rComponent;
				}
			}
			return null;
		}

		public Component GetComponent(string a_sType)
		{
			foreach(Component rComponent in m_oComponents)
			{
				if(!rComponent.m_bDestroyed && rComponent.GetType().Name == a_sType)
				{
					return rComponent;
				}
			}
			return null;
		}

		public T[] GetComponents<T>() where T : Component
		{
			List<T> oFound = new List<T>();
			foreach(Component rComponent in m_oComponents)
			{
				if(!rComponent.m_bDestroyed && rComponent is T)
				{
					oFound.Add((T)rComponent);
				}
			}
			return oFound.ToArray();
		}

		public T GetComponentInChildren<T>() where T : Component
		{
			T[] oFound = GetComponentsInChildren<T>();
			return oFound.Length > 0 ? oFound[0] : null;
		}

		public Component GetComponentInChildren(Type a_rType)
		{
			if(m_bActive && GetComponent(a_rType) != null)
			{
				return GetComponent(a_rType);
			}
			foreach(Transform rChild in transform.m_oChildren)
			{
				Component rFound = rChild.gameObject.GetComponentInChildren(a_rType);
				if(rFound != null)
				{
					return rFound;
				}
			}
			return null;
		}

		public T[] GetComponentsInChildren<T>() where T : Component
		{
			return GetComponentsInChildren<T>(false);
		}

		public T[] GetComponentsInChildren<T>(bool a_bIncludeInactive) where T : Component
		{
			List<T> oFound = new List<T>();
			CollectInChildren(oFound, a_bIncludeInactive);
			return oFound.ToArray();
		}

		private void CollectInChildren<T>(List<T> a_rFound, bool a_bIncludeInactive) where T : Component
		{
			if(a_bIncludeInactive || m_bActive)
			{
				a_rFound.AddRange(GetComponents<T>());
			}
			foreach(Transform rChild in transform.m_oChildren)
			{
				rChild.gameObject.CollectInChildren(a_rFound, a_bIncludeInactive);
			}
		}

		public void SendMessage(string a_sMethodName)
		{
			SendMessage(a_sMethodName, null, SendMessageOptions.RequireReceiver);
		}

		public void SendMessage(string a_sMethodName, object a_rValue)
		{
			SendMessage(a_sMethodName, a_rValue, SendMessageOptions.RequireReceiver);
		}

		public void SendMessage(string a_sMethodName, SendMessageOptions a_eOptions)
		{
			SendMessage(a_sMethodName, null, a_eOptions);
		}

		public void SendMessage(string a_sMethodName, object a_rValue, SendMessageOptions a_eOptions)
		{
			bool bReceived = false;
			foreach(Component rComponent in m_oComponents.ToArray())
			{
				if(rComponent is MonoBehaviour && !rComponent.m_bDestroyed)
				{
					bReceived |= Messages.Send(rComponent, a_sMethodName, a_rValue);
				}
			}
			if(!bReceived && a_eOptions == SendMessageOptions.RequireReceiver)
			{
				Debug.LogError("SendMessage " + a_sMethodName + " has no receiver!");
			}
		}

		public void BroadcastMessage(string a_sMethodName, SendMessageOptions a_eOptions)
		{
			BroadcastMessage(a_sMethodName, null, a_eOptions);
		}

		public void BroadcastMessage(string a_sMethodName, object a_rValue, SendMessageOptions a_eOptions)
		{
			if(!m_bActive)
			{
				return;
			}
			// Each object is sent to with DontRequireReceiver, so a broadcast that nobody receives
			// logs no error here even under RequireReceiver, while Unity logs one in that case.
			SendMessage(a_sMethodName, a_rValue, SendMessageOptions.DontRequireReceiver);
			foreach(Transform rChild in transform.m_oChildren.ToArray())
			{
				rChild.gameObject.BroadcastMessage(a_sMethodName, a_rValue, a_eOptions);
			}
		}

		/// <summary>
		/// Matches the exact name only; Unity's Find also takes a hierarchy path with slashes,
		/// which here finds nothing unless an object's own name contains that slash.
		/// </summary>
		public static GameObject Find(string a_sName)
		{
			foreach(GameObject rGameObject in UnityPlayer.SceneObjects())
			{
				if(rGameObject.m_bActive && rGameObject.name == a_sName)
				{
					return rGameObject;
				}
			}
			return null;
		}

	}
}
