/*
 * Loads the scene named after the assigned object on the first frame, only once.
 */
using UnityEngine;

public class BeaverLoadNextSceneOnFirstUpdate : MonoBehaviour
{
	public	Object	sceneToLoad;
	
	/// <summary>
	/// Cleared before loading so the load is requested a single time.
	/// </summary>
	bool	m_bFirstUpdate = true;
	
	void	Update()
	{
		if(m_bFirstUpdate)
		{
			m_bFirstUpdate = false;
			
			Application.LoadLevel(sceneToLoad.name);
		}
	}
}
