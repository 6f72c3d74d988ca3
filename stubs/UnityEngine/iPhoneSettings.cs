// Stand-in for UnityEngine.iPhoneSettings: the device is a phone.
namespace UnityEngine
{
	public static class iPhoneSettings
	{
		public static iPhoneGeneration generation
		{
			get { return iPhoneGeneration.iPhone4; }
		}
	}
}
