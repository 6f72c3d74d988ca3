// Stand-in for UnityEngine.Transform: the hierarchy and its local and world position, rotation and scale.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		internal readonly List<Transform> m_oChildren = new List<Transform>();
		private Transform m_rParent;

		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Transform parent
		{
			get { return m_rParent; }
			// Keeps the world position and rotation but leaves localScale as it was, so the world
			// scale changes under a scaled parent; Unity's parent setter also adjusts localScale
			// to keep the world scale.
			set
			{
				Vector3 f3Position = position;
				Quaternion oRotation = rotation;
				SetParentLocal(value);
				position = f3Position;
				rotation = oRotation;
			}
		}

		internal void SetParentLocal(Transform a_rParent)
		{
			if(m_rParent != null)
			{
				m_rParent.m_oChildren.Remove(this);
			}
			m_rParent = a_rParent;
			if(a_rParent != null)
			{
				a_rParent.m_oChildren.Add(this);
			}
		}

		public Transform root
		{
			get { return m_rParent == null ? this : m_rParent.root; }
		}

		public Vector3 position
		{
			get { return m_rParent == null ? localPosition : m_rParent.TransformPoint(localPosition); }
			set { localPosition = m_rParent == null ? value : m_rParent.InverseTransformPoint(value); }
		}

		public Quaternion rotation
		{
			get { return m_rParent == null ? localRotation : m_rParent.rotation * localRotation; }
			set { localRotation = m_rParent == null ? value : Quaternion.Inverse(m_rParent.rotation) * value; }
		}

		public Vector3 eulerAngles
		{
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value); }
		}

		public Vector3 lossyScale
		{
			get { return m_rParent == null ? localScale : Vector3.Scale(m_rParent.lossyScale, localScale); }
		}

		public Vector3 right { get { return rotation * Vector3.right; } }
		public Vector3 up { get { return rotation * Vector3.up; } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }

		public Vector3 TransformPoint(Vector3 a_f3Point)
		{
			Vector3 f3InParent = localPosition + localRotation * Vector3.Scale(localScale, a_f3Point);
			return m_rParent == null ? f3InParent : m_rParent.TransformPoint(f3InParent);
		}

		public Vector3 InverseTransformPoint(Vector3 a_f3Point)
		{
			Vector3 f3InParent = m_rParent == null ? a_f3Point : m_rParent.InverseTransformPoint(a_f3Point);
			Vector3 f3Local = Quaternion.Inverse(localRotation) * (f3InParent - localPosition);
			return new Vector3(Divide(f3Local.x, localScale.x), Divide(f3Local.y, localScale.y), Divide(f3Local.z, localScale.z));
		}

		private static float Divide(float a_fValue, float a_fScale)
		{
			return a_fScale == 0.0f ? 0.0f : a_fValue / a_fScale;
		}

		public void Translate(Vector3 a_f3Translation)
		{
			// The step is added in the parent's space, so a scaled parent also scales the distance
			// moved; Unity's Translate moves by the rotated vector whatever the scale.
			localPosition += localRotation * a_f3Translation;
		}

		public void Translate(float a_fX, float a_fY, float a_fZ)
		{
			Translate(new Vector3(a_fX, a_fY, a_fZ));
		}

		public void Rotate(Vector3 a_f3EulerAngles)
		{
			localRotation = localRotation * Quaternion.Euler(a_f3EulerAngles);
		}

		public void Rotate(float a_fX, float a_fY, float a_fZ)
		{
			Rotate(new Vector3(a_fX, a_fY, a_fZ));
		}

		public int GetChildCount()
		{
			return m_oChildren.Count;
		}

		public Transform GetChild(int a_iIndex)
		{
			return m_oChildren[a_iIndex];
		}

		/// A child by name, or a path of names separated by '/'.
		public Transform Find(string a_sName)
		{
			Transform rCurrent = this;
			foreach(string sPart in a_sName.Split('/'))
			{
				Transform rFound = null;
				foreach(Transform rChild in rCurrent.m_oChildren)
				{
					if(rChild.name == sPart)
					{
						rFound = rChild;
						break;
					}
				}
				if(rFound == null)
				{
					return null;
				}
				rCurrent = rFound;
			}
			return rCurrent;
		}

		public IEnumerator GetEnumerator()
		{
			return m_oChildren.ToArray().GetEnumerator();
		}
	}
}
