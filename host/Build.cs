using System;
using UnityEngine;

namespace BeaverHost
{
	/// Small helpers for the level builders: named objects with their components, as the editor lays them out.
	public static class Build
	{
		public static GameObject Object(string a_sName, Transform a_rParent, Vector3 a_f3LocalPosition, params Type[] a_oComponents)
		{
			GameObject rGameObject = new GameObject(a_sName);
			if(a_rParent != null)
			{
				rGameObject.transform.parent = a_rParent;
			}
			rGameObject.transform.localPosition = a_f3LocalPosition;
			foreach(Type rType in a_oComponents)
			{
				rGameObject.AddComponent(rType);
			}
			return rGameObject;
		}

		/// A touchable quad: its touch zone is its own scaled area.
		public static GameObject Quad(string a_sName, Transform a_rParent, Vector3 a_f3LocalPosition, Vector2 a_f2Size, params Type[] a_oComponents)
		{
			GameObject rGameObject = Object(a_sName, a_rParent, a_f3LocalPosition, a_oComponents);
			rGameObject.transform.localScale = new Vector3(a_f2Size.x, a_f2Size.y, 1.0f);
			rGameObject.AddComponent<MeshRenderer>();
			return rGameObject;
		}

		/// A text at the object's place.
		public static TextMesh Text(string a_sName, Transform a_rParent, Vector3 a_f3LocalPosition, string a_sText)
		{
			TextMesh rText = Object(a_sName, a_rParent, a_f3LocalPosition).AddComponent<TextMesh>();
			rText.text = a_sText;
			return rText;
		}

		public static Texture2D Texture(string a_sName)
		{
			Texture2D rTexture = new Texture2D();
			rTexture.name = a_sName;
			return rTexture;
		}

		public static AudioClip Clip(string a_sName)
		{
			AudioClip rClip = new AudioClip();
			rClip.name = a_sName;
			return rClip;
		}
	}
}
