// Part of the engine stand-in: the scripts' messages (Awake, Update, OnLevelWasLoaded, SendMessage, animation events) found by name, private ones too.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	internal static class Messages
	{
		private static readonly Dictionary<KeyValuePair<Type, string>, MethodInfo> ms_oMethods = new Dictionary<KeyValuePair<Type, string>, MethodInfo>();

		public static MethodInfo Find(Type a_rType, string a_sName)
		{
			KeyValuePair<Type, string> oKey = new KeyValuePair<Type, string>(a_rType, a_sName);
			MethodInfo rMethod;
			if(ms_oMethods.TryGetValue(oKey, out rMethod))
			{
				return rMethod;
			}
			for(Type rType = a_rType; rType != null && rType != typeof(MonoBehaviour); rType = rType.BaseType)
			{
				foreach(MethodInfo rCandidate in rType.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if(rCandidate.Name == a_sName && rCandidate.GetParameters().Length <= 1 && !rCandidate.IsGenericMethodDefinition)
					{
						rMethod = rCandidate;
						break;
					}
				}
				if(rMethod != null)
				{
					break;
				}
			}
			ms_oMethods[oKey] = rMethod;
			return rMethod;
		}

		/// Calls the named method of a script, if it has one; a script's exception is logged, as Unity does, and the frame goes on.
		public static bool Send(Component a_rComponent, string a_sName, object a_rValue)
		{
			MethodInfo rMethod = Find(a_rComponent.GetType(), a_sName);
			if(rMethod == null)
			{
				return false;
			}
			ParameterInfo[] oParameters = rMethod.GetParameters();
			object[] oArguments = null;
			if(oParameters.Length == 1)
			{
				object rValue = a_rValue;
				if(rValue == null && oParameters[0].ParameterType.IsValueType)
				{
					rValue = Activator.CreateInstance(oParameters[0].ParameterType);
				}
				oArguments = new object[] { rValue };
			}
			try
			{
				rMethod.Invoke(a_rComponent, oArguments);
			}
			catch(TargetInvocationException oException)
			{
				LogException(oException.InnerException);
			}
			return true;
		}

		public static void LogException(Exception a_rException)
		{
			Console.WriteLine("Error: " + a_rException);
		}

		/// Binds the per-frame messages once, so the frame loop calls them without reflection.
		public static void BindLoopMessages(MonoBehaviour a_rBehaviour)
		{
			a_rBehaviour.m_bLoopMessagesBound = true;
			a_rBehaviour.m_rFixedUpdate = Bind(a_rBehaviour, "FixedUpdate");
			a_rBehaviour.m_rUpdate = Bind(a_rBehaviour, "Update");
			a_rBehaviour.m_rLateUpdate = Bind(a_rBehaviour, "LateUpdate");
			a_rBehaviour.m_rOnGUI = Bind(a_rBehaviour, "OnGUI");
		}

		private static Action Bind(MonoBehaviour a_rBehaviour, string a_sName)
		{
			MethodInfo rMethod = Find(a_rBehaviour.GetType(), a_sName);
			if(rMethod == null || rMethod.GetParameters().Length != 0 || rMethod.ReturnType != typeof(void))
			{
				return null;
			}
			return (Action)Delegate.CreateDelegate(typeof(Action), a_rBehaviour, rMethod);
		}

		/// An animation event: the method on the animated object's scripts, given the parameter its type asks for.
		public static void SendEvent(GameObject a_rGameObject, AnimationEvent a_rEvent)
		{
			foreach(Component rComponent in a_rGameObject.m_oComponents.ToArray())
			{
				if(!(rComponent is MonoBehaviour) || rComponent.m_bDestroyed)
				{
					continue;
				}
				MethodInfo rMethod = Find(rComponent.GetType(), a_rEvent.functionName);
				if(rMethod == null)
				{
					continue;
				}
				object rValue = null;
				ParameterInfo[] oParameters = rMethod.GetParameters();
				if(oParameters.Length == 1)
				{
					Type rType = oParameters[0].ParameterType;
					if(rType == typeof(float)) rValue = a_rEvent.floatParameter;
					else if(rType == typeof(int)) rValue = a_rEvent.intParameter;
					else if(rType == typeof(string)) rValue = a_rEvent.stringParameter;
					else if(rType == typeof(AnimationEvent)) rValue = a_rEvent;
					else rValue = a_rEvent.objectReferenceParameter;
				}
				Send(rComponent, a_rEvent.functionName, rValue);
			}
		}
	}
}
