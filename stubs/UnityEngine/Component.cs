// Stand-in for UnityEngine.Component: the shortcuts to the owner and its other components.
using System;

namespace UnityEngine
{
	/// <summary>
	/// Every member forwards to the owning GameObject stub; a component with no owner, which Unity
	/// never has, keeps its own name, gives null for gameObject and throws a NullReferenceException
	/// from the other members.
	/// </summary>
	public class Component : Object
	{
		internal GameObject m_rGameObject;

		public GameObject gameObject { get { return m_rGameObject; } }
		public Transform transform { get { return m_rGameObject.transform; } }
		public Renderer renderer { get { return m_rGameObject.renderer; } }
		public Animation animation { get { return m_rGameObject.animation; } }
		public ParticleEmitter particleEmitter { get { return m_rGameObject.particleEmitter; } }
		public AudioSource audio { get { return m_rGameObject.audio; } }
		public Camera camera { get { return m_rGameObject.camera; } }

		public override string name
		{
			get { return m_rGameObject != null ? m_rGameObject.name : base.name; }
			set { if(m_rGameObject != null) m_rGameObject.name = value; else base.name = value; }
		}

		public string tag
		{
			get { return m_rGameObject.tag; }
			set { m_rGameObject.tag = value; }
		}

		public T GetComponent<T>() where T : Component { return m_rGameObject.GetComponent<T>(); }
		public Component GetComponent(Type a_rType) { return m_rGameObject.GetComponent(a_rType); }
		public Component GetComponent(string a_sType) { return m_rGameObject.GetComponent(a_sType); }
		public T[] GetComponents<T>() where T : Component { return m_rGameObject.GetComponents<T>(); }
		public T GetComponentInChildren<T>() where T : Component { return m_rGameObject.GetComponentInChildren<T>(); }
		public Component GetComponentInChildren(Type a_rType) { return m_rGameObject.GetComponentInChildren(a_rType); }
		public T[] GetComponentsInChildren<T>() where T : Component { return m_rGameObject.GetComponentsInChildren<T>(); }
		public T[] GetComponentsInChildren<T>(bool a_bIncludeInactive) where T : Component { return m_rGameObject.GetComponentsInChildren<T>(a_bIncludeInactive); }

		public void SendMessage(string a_sMethodName) { m_rGameObject.SendMessage(a_sMethodName); }
		public void SendMessage(string a_sMethodName, object a_rValue) { m_rGameObject.SendMessage(a_sMethodName, a_rValue); }
		public void SendMessage(string a_sMethodName, SendMessageOptions a_eOptions) { m_rGameObject.SendMessage(a_sMethodName, a_eOptions); }
		public void SendMessage(string a_sMethodName, object a_rValue, SendMessageOptions a_eOptions) { m_rGameObject.SendMessage(a_sMethodName, a_rValue, a_eOptions); }
		public void BroadcastMessage(string a_sMethodName, SendMessageOptions a_eOptions) { m_rGameObject.BroadcastMessage(a_sMethodName, a_eOptions); }
		public void BroadcastMessage(string a_sMethodName, object a_rValue, SendMessageOptions a_eOptions) { m_rGameObject.BroadcastMessage(a_sMethodName, a_rValue, a_eOptions); }
	}
}
