// Stand-in for UnityEngine.Object: names, Unity's null for destroyed objects, Destroy, DontDestroyOnLoad, Instantiate.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		private string m_sName;
		internal bool m_bDestroyed;

		public virtual string name
		{
			get { return m_sName; }
			set { m_sName = value; }
		}

		internal static bool IsNull(Object a_rObject)
		{
			return ReferenceEquals(a_rObject, null) || a_rObject.m_bDestroyed;
		}

		public static bool operator ==(Object a_rLeft, Object a_rRight)
		{
			bool bLeftNull = IsNull(a_rLeft);
			bool bRightNull = IsNull(a_rRight);
			if(bLeftNull || bRightNull)
			{
				return bLeftNull && bRightNull;
			}
			return ReferenceEquals(a_rLeft, a_rRight);
		}

		public static bool operator !=(Object a_rLeft, Object a_rRight)
		{
			return !(a_rLeft == a_rRight);
		}

		public static implicit operator bool(Object a_rObject)
		{
			return !IsNull(a_rObject);
		}

		public override bool Equals(object a_rOther)
		{
			return this == (a_rOther as Object);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public override string ToString()
		{
			// Gives only the name; Unity's ToString also appends the type in parentheses.
			return name;
		}

		public static void Destroy(Object a_rObject)
		{
			if(!IsNull(a_rObject))
			{
				UnityPlayer.ScheduleDestroy(a_rObject);
			}
		}

		public static void DontDestroyOnLoad(Object a_rObject)
		{
			GameObject rGameObject = a_rObject as GameObject;
			if(rGameObject == null && a_rObject is Component)
			{
				rGameObject = ((Component)a_rObject).gameObject;
			}
			if(rGameObject != null)
			{
				rGameObject.transform.root.gameObject.m_bDontDestroyOnLoad = true;
			}
		}

		public static Object Instantiate(Object a_rOriginal)
		{
			return Cloner.Clone(a_rOriginal, null, null);
		}

		public static Object Instantiate(Object a_rOriginal, Vector3 a_f3Position, Quaternion a_oRotation)
		{
			return Cloner.Clone(a_rOriginal, a_f3Position, a_oRotation);
		}
	}

	/// Instantiate's deep copy: the whole hierarchy with its components, references inside the branch remapped to the clones.
	internal static class Cloner
	{
		public static Object Clone(Object a_rOriginal, Vector3? a_f3Position, Quaternion? a_oRotation)
		{
			GameObject rOriginalGameObject = a_rOriginal as GameObject;
			if(rOriginalGameObject == null && a_rOriginal is Component)
			{
				rOriginalGameObject = ((Component)a_rOriginal).gameObject;
			}
			if(rOriginalGameObject == null)
			{
				return CloneAsset(a_rOriginal);
			}
			Dictionary<Object, Object> oMap = new Dictionary<Object, Object>();
			GameObject rClone = CloneHierarchy(rOriginalGameObject.transform, null, oMap).gameObject;
			rClone.name = rOriginalGameObject.name + "(Clone)";
			foreach(KeyValuePair<Object, Object> rPair in oMap)
			{
				Component rSource = rPair.Key as Component;
				if(rSource != null && !(rSource is Transform))
				{
					CopyFields(rSource, rPair.Value, oMap);
				}
			}
			if(a_f3Position.HasValue)
			{
				rClone.transform.position = a_f3Position.Value;
				rClone.transform.rotation = a_oRotation.Value;
			}
			UnityPlayer.AddToScene(rClone);
			if(a_rOriginal is Component)
			{
				return oMap[a_rOriginal];
			}
			return rClone;
		}

		private static Transform CloneHierarchy(Transform a_rOriginal, Transform a_rParent, Dictionary<Object, Object> a_rMap)
		{
			GameObject rOriginal = a_rOriginal.gameObject;
			GameObject rClone = new GameObject(rOriginal.name, true);
			rClone.tag = rOriginal.tag;
			rClone.layer = rOriginal.layer;
			rClone.m_bActive = rOriginal.m_bActive;
			a_rMap[rOriginal] = rClone;
			a_rMap[a_rOriginal] = rClone.transform;
			Transform rTransform = rClone.transform;
			rTransform.SetParentLocal(a_rParent);
			rTransform.localPosition = a_rOriginal.localPosition;
			rTransform.localRotation = a_rOriginal.localRotation;
			rTransform.localScale = a_rOriginal.localScale;
			foreach(Component rComponent in rOriginal.m_oComponents)
			{
				if(rComponent is Transform)
				{
					continue;
				}
				Component rNew = (Component)Activator.CreateInstance(rComponent.GetType(), true);
				if(rComponent is Behaviour)
				{
					((Behaviour)rNew).m_bEnabled = ((Behaviour)rComponent).m_bEnabled;
				}
				a_rMap[rComponent] = rNew;
				rClone.AttachComponent(rNew);
			}
			foreach(Transform rChild in a_rOriginal.m_oChildren.ToArray())
			{
				CloneHierarchy(rChild, rTransform, a_rMap);
			}
			return rTransform;
		}

		private static Object CloneAsset(Object a_rOriginal)
		{
			Object rClone = (Object)Activator.CreateInstance(a_rOriginal.GetType(), true);
			CopyFields(a_rOriginal, rClone, new Dictionary<Object, Object>());
			rClone.name = a_rOriginal.name + "(Clone)";
			return rClone;
		}

		/// Engine objects copy their whole state; scripts copy what Unity serializes (public or [SerializeField]).
		public static void CopyFields(object a_rSource, object a_rDestination, Dictionary<Object, Object> a_rMap)
		{
			bool bEngine = a_rSource.GetType().Assembly == typeof(Object).Assembly;
			for(Type rType = a_rSource.GetType(); rType != null && rType != typeof(Component) && rType != typeof(object); rType = rType.BaseType)
			{
				if(rType == typeof(Object))
				{
					continue;
				}
				foreach(FieldInfo rField in rType.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if(!bEngine && !IsSerialized(rField))
					{
						continue;
					}
					if(rField.IsInitOnly || typeof(Delegate).IsAssignableFrom(rField.FieldType))
					{
						continue;
					}
					rField.SetValue(a_rDestination, CloneValue(rField.GetValue(a_rSource), a_rMap, bEngine));
				}
			}
		}

		/// Unity's serializer never leaves a script's serialized list, array or [Serializable] class field null.
		public static void InitSerializedFields(Component a_rComponent)
		{
			if(a_rComponent.GetType().Assembly == typeof(Object).Assembly)
			{
				return;
			}
			for(Type rType = a_rComponent.GetType(); rType != typeof(MonoBehaviour) && rType != null; rType = rType.BaseType)
			{
				foreach(FieldInfo rField in rType.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					Type rFieldType = rField.FieldType;
					if(rField.GetValue(a_rComponent) != null || !IsSerialized(rField) || rFieldType == typeof(string) || typeof(Object).IsAssignableFrom(rFieldType))
					{
						continue;
					}
					if(rFieldType.IsArray)
					{
						rField.SetValue(a_rComponent, Array.CreateInstance(rFieldType.GetElementType(), 0));
					}
					else if(rFieldType.IsClass && !rFieldType.IsAbstract && rFieldType.GetConstructor(Type.EmptyTypes) != null)
					{
						rField.SetValue(a_rComponent, Activator.CreateInstance(rFieldType));
					}
				}
			}
		}

		private static bool IsSerialized(FieldInfo a_rField)
		{
			if(a_rField.IsNotSerialized)
			{
				return false;
			}
			if(!a_rField.IsPublic && a_rField.GetCustomAttribute<SerializeField>() == null)
			{
				return false;
			}
			Type rType = a_rField.FieldType;
			if(rType.IsArray)
			{
				rType = rType.GetElementType();
			}
			else if(rType.IsGenericType && rType.GetGenericTypeDefinition() == typeof(List<>))
			{
				rType = rType.GetGenericArguments()[0];
			}
			// Dictionary types are marked Serializable in .NET, so a public dictionary field on a
			// script passes this test and is copied into clones, whereas Unity's serializer skips
			// dictionaries and a Unity clone gets the field's initial value.
			return rType.IsPrimitive || rType.IsEnum || rType == typeof(string) || typeof(Object).IsAssignableFrom(rType)
				|| (rType.IsValueType && rType.Namespace == "UnityEngine") || rType.IsSerializable;
		}

		private static object CloneValue(object a_rValue, Dictionary<Object, Object> a_rMap, bool a_bEngine)
		{
			if(a_rValue == null || a_rValue is string || a_rValue.GetType().IsPrimitive || a_rValue.GetType().IsEnum)
			{
				// A null serialized list, array or Serializable class field stays null in the
				// clone, since cloned components are made by CreateInstance and not AddComponent;
				// Unity's serializer would give the clone an empty one.
				return a_rValue;
			}
			Object rObject = a_rValue as Object;
			if(rObject != null || a_rValue is Object)
			{
				Object rMapped;
				if(a_rValue is Object && a_rMap.TryGetValue((Object)a_rValue, out rMapped))
				{
					return rMapped;
				}
				return a_rValue;
			}
			Type rType = a_rValue.GetType();
			if(rType.IsArray)
			{
				Array rSource = (Array)a_rValue;
				Array rArray = Array.CreateInstance(rType.GetElementType(), rSource.Length);
				for(int i = 0; i < rSource.Length; i++)
				{
					rArray.SetValue(CloneValue(rSource.GetValue(i), a_rMap, a_bEngine), i);
				}
				return rArray;
			}
			if(a_rValue is IList && rType.IsGenericType)
			{
				IList rList = (IList)Activator.CreateInstance(rType);
				foreach(object rItem in (IList)a_rValue)
				{
					rList.Add(CloneValue(rItem, a_rMap, a_bEngine));
				}
				return rList;
			}
			if(a_rValue is IDictionary && rType.IsGenericType)
			{
				IDictionary rDictionary = (IDictionary)Activator.CreateInstance(rType);
				foreach(DictionaryEntry rEntry in (IDictionary)a_rValue)
				{
					rDictionary.Add(rEntry.Key, CloneValue(rEntry.Value, a_rMap, a_bEngine));
				}
				return rDictionary;
			}
			if(rType.IsValueType || (!rType.IsSerializable && !a_bEngine) || rType.Assembly != typeof(Object).Assembly && !rType.IsSerializable)
			{
				return a_rValue;
			}
			// Built from the value's runtime type; Unity's serializer uses the field's declared
			// type, so a subclass instance held in a base-class field comes back as the base class
			// in Unity but keeps its subclass here.
			object rCopy = Activator.CreateInstance(rType, true);
			CopyFields(a_rValue, rCopy, a_rMap);
			return rCopy;
		}
	}
}
