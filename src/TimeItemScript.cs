/*
 * An item that sets Attract on init; collecting it plays the dynamite sound and increments the
 * player's timer, and SetMoveTarget marks it taken.
 */
using UnityEngine;

public class TimeItemScript : ItemScript 
{
	public override void Init () 
    {
        base.Init();
        Attract = true;
	}
	
    protected override void ModifyScore()
    {
        Player.PlayDynamiteSound();
        Player.IncrementTimer();
    }
    
    protected override void SetMoveTarget () 
    {
        MoveTarget = null;
		Taken = true;
		Player.SetDynamiteTexture();
    }
        
}
