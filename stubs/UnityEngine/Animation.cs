// Stand-in for UnityEngine.Animation: clip states whose time advances with deltaTime times their speed; events fire once as time passes them.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Time moves only through Step, with no curves, layers or blending, and PingPong ends like
	/// Once, where Unity plays it back and forth.
	/// </summary>
	public class Animation : Behaviour, IEnumerable
	{
		public AnimationClip clip;
		public bool playAutomatically = true;
		public WrapMode wrapMode;
		private List<AnimationState> m_oStates = new List<AnimationState>();

		public AnimationState this[string a_sName]
		{
			get { return FindState(a_sName); }
		}

		private AnimationState FindState(string a_sName)
		{
			foreach(AnimationState rState in m_oStates)
			{
				if(rState.name == a_sName)
				{
					return rState;
				}
			}
			return null;
		}

		public void AddClip(AnimationClip a_rClip, string a_sName)
		{
			AnimationState rState = FindState(a_sName);
			if(rState == null)
			{
				rState = new AnimationState();
				rState.name = a_sName;
				m_oStates.Add(rState);
			}
			rState.clip = a_rClip;
			rState.wrapMode = a_rClip.wrapMode != WrapMode.Default ? a_rClip.wrapMode : wrapMode;
		}

		public bool isPlaying
		{
			get
			{
				foreach(AnimationState rState in m_oStates)
				{
					if(rState.enabled)
					{
						return true;
					}
				}
				return false;
			}
		}

		public bool Play()
		{
			if(clip == null)
			{
				return false;
			}
			if(FindStateOfClip(clip) == null)
			{
				AddClip(clip, clip.name);
			}
			return Play(FindStateOfClip(clip).name);
		}

		private AnimationState FindStateOfClip(AnimationClip a_rClip)
		{
			foreach(AnimationState rState in m_oStates)
			{
				if(rState.clip == a_rClip)
				{
					return rState;
				}
			}
			return null;
		}

		/// Plays the state and stops the others; a state already playing does not rewind.
		public bool Play(string a_sName)
		{
			AnimationState rPlayed = FindState(a_sName);
			if(rPlayed == null)
			{
				return false;
			}
			// Stops every other state, as there are no layers, where Unity's default Play stops
			// only the states in the same layer.
			foreach(AnimationState rState in m_oStates)
			{
				if(rState != rPlayed)
				{
					rState.enabled = false;
					rState.time = 0.0f;
				}
			}
			if(!rPlayed.enabled)
			{
				rPlayed.enabled = true;
				rPlayed.time = 0.0f;
				FireEvents(rPlayed, -1.0f, 0.0f);
			}
			return true;
		}

		public void Stop()
		{
			foreach(AnimationState rState in m_oStates)
			{
				rState.enabled = false;
				rState.time = 0.0f;
			}
		}

		public void Stop(string a_sName)
		{
			AnimationState rState = FindState(a_sName);
			if(rState != null)
			{
				rState.enabled = false;
				rState.time = 0.0f;
			}
		}

		public void Rewind()
		{
			foreach(AnimationState rState in m_oStates)
			{
				rState.time = 0.0f;
			}
		}

		public void Rewind(string a_sName)
		{
			AnimationState rState = FindState(a_sName);
			if(rState != null)
			{
				rState.time = 0.0f;
			}
		}

		/// Called by the frame loop after Update.
		internal void Step(float a_fDeltaTime)
		{
			foreach(AnimationState rState in m_oStates.ToArray())
			{
				if(!rState.enabled || rState.clip == null)
				{
					continue;
				}
				float fLength = rState.length;
				float fFrom = rState.time;
				float fTo = fFrom + a_fDeltaTime * rState.speed;
				if(fTo < fLength || rState.wrapMode == WrapMode.ClampForever && fFrom >= fLength)
				{
					rState.time = fTo;
					FireEvents(rState, fFrom, fTo);
					continue;
				}
				if(rState.wrapMode == WrapMode.Loop && fLength > 0.0f)
				{
					FireEvents(rState, fFrom, fLength);
					rState.time = fTo - fLength * Mathf.Floor(fTo / fLength);
					FireEvents(rState, -1.0f, rState.time);
					continue;
				}
				FireEvents(rState, fFrom, fLength);
				if(rState.wrapMode == WrapMode.ClampForever)
				{
					rState.time = fTo;
				}
				else if(rState.time == fFrom && rState.enabled)
				{
					rState.enabled = false;
					rState.time = 0.0f;
				}
			}
		}

		/// Events in (from, to], sent to the animated object.
		private void FireEvents(AnimationState a_rState, float a_fFrom, float a_fTo)
		{
			foreach(AnimationEvent rEvent in a_rState.clip.m_oEvents.ToArray())
			{
				if(rEvent.time > a_fFrom && rEvent.time <= a_fTo && !m_bDestroyed)
				{
					Messages.SendEvent(gameObject, rEvent);
				}
			}
		}

		public IEnumerator GetEnumerator()
		{
			return m_oStates.ToArray().GetEnumerator();
		}
	}
}
