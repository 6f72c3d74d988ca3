using UnityEngine;

/** A sound of the virtual store. **/
[System.Serializable]
public class VirtualStoreSound
{
    #region Public Attributes
    /** Clip played for this sound. **/
    public AudioClip clip = null;
    #endregion

    #region Public Methods
    /** 
     *  Play the sound on the given audio source.
     *  @param : a_rAudioSource : Audio source of the store.
     *  @return void.
     */
    public void PlaySound(AudioSource a_rAudioSource)
    {
        a_rAudioSource.clip = clip;
        a_rAudioSource.Play();
    }
    #endregion
}
