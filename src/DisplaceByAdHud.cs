/*
 * Each frame outside Android, this places the object at one of two local positions depending on
 * whether ads were removed. When it switches, it broadcasts OnDisplaceByAdHudChange down its
 * hierarchy.
 */
using UnityEngine;


[AddComponentMenu("Beaver/DisplaceByAdHud")]
public class DisplaceByAdHud : MonoBehaviour 
{
	//Public
	public Vector3 localPositionWithoutTheAd = Vector3.zero ;
	public Vector3 localPositionWithTheAd = new Vector3(20, 0, 0) ;
	
	//Private
	private bool m_bDisplacedByAdHud ;
	
	
	void Update(){
		if(Application.platform == RuntimePlatform.Android)
			return;
			
		bool oldDisplacedByAdHud = m_bDisplacedByAdHud ;
		
		if(gkAdRemoveAdsPlugin.adsRemoved == true)
		{
			// The flag starts false, so if ads are already removed on the first frame the position
			// is left untouched and nothing is broadcast.
			if(m_bDisplacedByAdHud == true)
			{
				transform.localPosition = localPositionWithoutTheAd ;			
				m_bDisplacedByAdHud = false ;
			}
		}
		else
		{
			if(m_bDisplacedByAdHud == false)
			{
				transform.localPosition = localPositionWithTheAd ;			
				m_bDisplacedByAdHud = true ;
			}
		}
		
		if(oldDisplacedByAdHud != m_bDisplacedByAdHud)
		{
			BroadcastMessage("OnDisplaceByAdHudChange", SendMessageOptions.DontRequireReceiver) ;
		}
	}
}
