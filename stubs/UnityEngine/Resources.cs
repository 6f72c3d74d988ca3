// Stand-in for UnityEngine.Resources: the assets the host registers by path; a typed load of an unknown path gives a cached blank placeholder.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Resources
	{
		private static readonly List<KeyValuePair<string, Object>> ms_oAssets = new List<KeyValuePair<string, Object>>();
		private static readonly Dictionary<string, Object> ms_oPlaceholders = new Dictionary<string, Object>();

		/// Host hook: registers an asset at a path (without extension), as the project's Resources folders hold them.
		public static void Register(string a_sPath, Object a_rAsset)
		{
			if(a_rAsset.name == null)
			{
				int iSlash = a_sPath.LastIndexOf('/');
				a_rAsset.name = a_sPath.Substring(iSlash + 1);
			}
			ms_oAssets.Add(new KeyValuePair<string, Object>(a_sPath, a_rAsset));
		}

		internal static void Clear()
		{
			ms_oAssets.Clear();
			ms_oPlaceholders.Clear();
		}

		public static Object Load(string a_sPath)
		{
			foreach(KeyValuePair<string, Object> rPair in ms_oAssets)
			{
				if(rPair.Key == a_sPath)
				{
					return rPair.Value;
				}
			}
			return null;
		}

		public static Object Load(string a_sPath, Type a_rType)
		{
			foreach(KeyValuePair<string, Object> rPair in ms_oAssets)
			{
				if(rPair.Key == a_sPath && a_rType.IsInstanceOfType(rPair.Value))
				{
					return rPair.Value;
				}
			}
			string sKey = a_rType.Name + ":" + a_sPath;
			Object rPlaceholder;
			if(!ms_oPlaceholders.TryGetValue(sKey, out rPlaceholder))
			{
				if(a_rType.IsAbstract || !typeof(Object).IsAssignableFrom(a_rType) || typeof(Component).IsAssignableFrom(a_rType) || a_rType == typeof(GameObject))
				{
					return null;
				}
				rPlaceholder = (Object)Activator.CreateInstance(a_rType, true);
				rPlaceholder.name = a_sPath.Substring(a_sPath.LastIndexOf('/') + 1);
				ms_oPlaceholders[sKey] = rPlaceholder;
			}
			return rPlaceholder;
		}

		/// Every registered asset of the type in the folder (and below it).
		public static Object[] LoadAll(string a_sPath, Type a_rType)
		{
			List<Object> oFound = new List<Object>();
			string sFolder = a_sPath.TrimEnd('/') + "/";
			foreach(KeyValuePair<string, Object> rPair in ms_oAssets)
			{
				if((rPair.Key.StartsWith(sFolder, StringComparison.Ordinal) || a_sPath.Length == 0) && a_rType.IsInstanceOfType(rPair.Value))
				{
					oFound.Add(rPair.Value);
				}
			}
			return oFound.ToArray();
		}

		public static Object[] LoadAll(string a_sPath)
		{
			return LoadAll(a_sPath, typeof(Object));
		}
	}
}
