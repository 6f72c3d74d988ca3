/*
 * Unity component that keeps one instance, builds an OpenFeint facade in Awake from inspector-set
 * credentials, and exposes that facade and a login prompt through static members, which need an
 * instance's Awake to have run first.
 */
using UnityEngine;

[AddComponentMenu("GK/OpenFeint/gkOpenFeintManager")]
public class gkOpenFeintManager : MonoBehaviour {

	#region	Private & public Attributes
	public string applicationName;
	public string clientApplicationID;
	public string productKey;
	public string productSecret;
	public int orientation;
	
	private OpenFeintFacade m_oOpenFeintFacade = null;
	private static gkOpenFeintManager ms_oInstance = null;

	#endregion

	public static OpenFeintFacade facade{
		get{
			return ms_oInstance.m_oOpenFeintFacade;
		}	
	}

	void Awake() {
		if(ms_oInstance == null)
			ms_oInstance = this;
		else { 
			Debug.LogWarning(typeof(gkOpenFeintManager)+" is a singleton class.\n" + 
				"You can't instantiate it more than once.");
			// A duplicate destroys its whole GameObject and returns before creating a second
			// facade.
			Destroy(gameObject);
			return;
		}		
		
		m_oOpenFeintFacade = new OpenFeintFacade();
		m_oOpenFeintFacade.Init(applicationName, productKey, productSecret, clientApplicationID, orientation);
	}
	
	public static void AskToLogin()
	{
		ms_oInstance._AskToLogin();
	}
	
	void _AskToLogin()
	{
		// Login is requested only when no user is already logged in.
		if(!m_oOpenFeintFacade.isUserLoggedIn()){
			m_oOpenFeintFacade.Login();
		}
	}
}
