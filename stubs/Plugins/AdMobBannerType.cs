// Stand-in for AdMob's iOS banner sizes (the AdMob iOS plugin).
public enum AdMobBannerType
{
	SmartBanner,
	Banner,
	FullBanner,
	MrecAd
}
