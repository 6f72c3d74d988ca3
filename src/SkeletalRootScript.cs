/*
 * Relays two callbacks to the passed skeleton script: destroying the skeleton, or setting its
 * PlayerMove flag to true.
 */
using UnityEngine;

public class SkeletalRootScript : MonoBehaviour {
    public void CallbackDestroySkeleton(SkeletalImplementationScript SkeletalScript) {
        SkeletalScript.DestroySkeleton();
    }

    public void CallbackPlayerFall(SkeletalImplementationScript SkeletalScript)
    {
        SkeletalScript.PlayerMove = true;
    }
}
