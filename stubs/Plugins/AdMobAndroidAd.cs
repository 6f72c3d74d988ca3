// Stand-in for AdMob's Android banner sizes (the AdMob Android plugin), in gkAdMobBinding's order.
public enum AdMobAndroidAd
{
	phone320x50,
	tablet300x250,
	tablet468x60,
	tablet728x90
}
