// Have the ads been removed? Set by gkAdRemoveAdsManager, read by what shows the ads.
public class gkAdRemoveAdsPlugin {
	public static bool adsRemoved;
}
