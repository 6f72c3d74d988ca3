// Stand-in for UnityEngine.Camera: projections between screen, viewport and world (orthographic, or perspective by field of view).
namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public bool orthographic = true;
		public float orthographicSize = 5.0f;
		public float fieldOfView = 60.0f;
		public float depth;
		public Rect rect = new Rect(0, 0, 1, 1);

		public static Camera main
		{
			get
			{
				foreach(GameObject rGameObject in UnityPlayer.SceneObjects())
				{
					if(rGameObject.m_bActive && rGameObject.tag == "MainCamera")
					{
						Camera rCamera = rGameObject.GetComponent<Camera>();
						if(rCamera != null && rCamera.enabled)
						{
							return rCamera;
						}
					}
				}
				return null;
			}
		}

		public Rect pixelRect
		{
			get { return new Rect(rect.x * Screen.width, rect.y * Screen.height, rect.width * Screen.width, rect.height * Screen.height); }
		}

		/// <summary>
		/// Read-only here, always the pixel rectangle's width over its height; Unity's
		/// Camera.aspect can also be set.
		/// </summary>
		public float aspect
		{
			get { Rect oPixelRect = pixelRect; return oPixelRect.width / oPixelRect.height; }
		}

		/// Half of the view's height at a distance along the camera's forward axis.
		private float HalfHeight(float a_fDistance)
		{
			return orthographic ? orthographicSize : a_fDistance * Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
		}

		public Vector3 ScreenToWorldPoint(Vector3 a_f3Screen)
		{
			Rect oPixelRect = pixelRect;
			float fHalfHeight = HalfHeight(a_f3Screen.z);
			Vector3 f3Local = new Vector3(
				((a_f3Screen.x - oPixelRect.x) / oPixelRect.width * 2.0f - 1.0f) * fHalfHeight * aspect,
				((a_f3Screen.y - oPixelRect.y) / oPixelRect.height * 2.0f - 1.0f) * fHalfHeight,
				a_f3Screen.z);
			return transform.position + transform.rotation * f3Local;
		}

		public Vector3 WorldToScreenPoint(Vector3 a_f3World)
		{
			Rect oPixelRect = pixelRect;
			Vector3 f3Local = Quaternion.Inverse(transform.rotation) * (a_f3World - transform.position);
			float fHalfHeight = HalfHeight(f3Local.z);
			return new Vector3(
				(f3Local.x / (fHalfHeight * aspect) + 1.0f) * 0.5f * oPixelRect.width + oPixelRect.x,
				(f3Local.y / fHalfHeight + 1.0f) * 0.5f * oPixelRect.height + oPixelRect.y,
				f3Local.z);
		}

		public Vector3 ViewportToWorldPoint(Vector3 a_f3Viewport)
		{
			Rect oPixelRect = pixelRect;
			return ScreenToWorldPoint(new Vector3(oPixelRect.x + a_f3Viewport.x * oPixelRect.width, oPixelRect.y + a_f3Viewport.y * oPixelRect.height, a_f3Viewport.z));
		}

	}
}
