// Stand-in for UnityEngine.SerializeField: a private field Unity saves, so Instantiate copies it.
using System;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute
	{
	}
}
