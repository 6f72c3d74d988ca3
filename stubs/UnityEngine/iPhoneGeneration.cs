// Stand-in for UnityEngine.iPhoneGeneration.
namespace UnityEngine
{
	public enum iPhoneGeneration
	{
		Unknown,
		iPhone,
		iPhone3G,
		iPhone3GS,
		iPodTouch1Gen,
		iPodTouch2Gen,
		iPodTouch3Gen,
		iPad1Gen,
		iPhone4,
		iPodTouch4Gen,
		iPad2Gen,
		iPhone4S,
		iPad3Gen,
		iPhoneUnknown,
		iPadUnknown,
		iPodTouchUnknown,
		iPad = iPad1Gen
	}
}
