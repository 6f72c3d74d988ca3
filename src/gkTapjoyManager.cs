// Tapjoy: the offer wall, and the points the player earns there, passed on to whoever listens.
public class gkTapjoyManager {
	public delegate void EarnedTapPointsHandler( int a_iEarnedTapPoints );
	public static event EarnedTapPointsHandler onEarnedTapPoints;
	
	static gkTapjoyManager() {
		TapjoyPlugin.earnedTapPoints += OnEarnedTapPoints;
	}
	
	public static void ShowOfferWall() {
		TapjoyPlugin.ShowOffers();
	}
	
	static void OnEarnedTapPoints( int a_iEarnedTapPoints ) {
		if ( onEarnedTapPoints != null ) {
			onEarnedTapPoints( a_iEarnedTapPoints );
		}
	}
}
