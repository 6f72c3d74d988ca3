using UnityEngine;

/** Listen messages sent by Tapjoy and reward user by crediting B-Bucks. **/
[AddComponentMenu("Beaver/TapjoyListener")]
public class TapjoyListener : MonoBehaviour
{
    #region Public Attributes
    /** Number of tap points to win before removing ads. **/
    public int tapPointAmountToWinBeforeRemovingTheAds = 30000;
    #endregion

    #region MonoBehaviour

    /** Initialization. **/
    private void Awake()
    {
        gkTapjoyManager.onEarnedTapPoints += OnEarnedTapPoints;
    }
    
    /** Destroying. **/
    private void OnDestroy()
    {
        gkTapjoyManager.onEarnedTapPoints -= OnEarnedTapPoints;
    }
    #endregion
    #region Tapoyy's Handlers
    /**
     *  Function called when player has earned some points.
     *  Reward the player from the amount of tap points he has earned.
     *  @param a_iEarnedTapPoints : Amount of tap points earned.
     *  @return void.
     */
    private void OnEarnedTapPoints(int a_iEarnedTapPoints)
    {
        string l_rAdditionnalMessage = string.Empty;
        // Points count toward ad removal only while the stored total is below the threshold. After
        // that the total is no longer updated.
        int l_iTotalWinTapPoints = gkPlayerPrefs.GetInt("Tapjoy_TotalWinTapPoints", 0);
        if(l_iTotalWinTapPoints < tapPointAmountToWinBeforeRemovingTheAds)
        {
            l_iTotalWinTapPoints += a_iEarnedTapPoints;
            gkPlayerPrefs.SetInt("Tapjoy_TotalWinTapPoints", l_iTotalWinTapPoints);
				  // Example with a threshold of 30000: a total of 29000 plus 2000 earned stores
				  // 31000, removes ads and shows the win message.
				  if (gkAdRemoveAdsPlugin.adsRemoved == false) {
						if (l_iTotalWinTapPoints < tapPointAmountToWinBeforeRemovingTheAds) {
								int l_iRemainingTapPoints = tapPointAmountToWinBeforeRemovingTheAds - l_iTotalWinTapPoints;
								l_rAdditionnalMessage += "\n" + l_iRemainingTapPoints + " remaining to remove ads.";
						}
						else
						{
							gkAdRemoveAdsManager.ForceRemoveAds();
							l_rAdditionnalMessage += "\n You win the ads removal!";
						}
					}

        }

        //Credit currency.
            VirtualStoreCurrency.CreditCurrency(a_iEarnedTapPoints);

        //Notify the player.
        gkEtceteraBinding.showAlertWithTitleMessageAndButton("Congratulations!", "You've just earned "+a_iEarnedTapPoints+" Beaver Bucks!"+l_rAdditionnalMessage, "OK");
    }
    #endregion
}
