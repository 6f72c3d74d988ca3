/*
 * Pickup item that turns on Attract after base init and, when collected, adds its bonus type to
 * the bonus manager instead of changing the score.
 */
using UnityEngine;

public class BonusItemScript : ItemScript
{
	public	BonusManagerScript.EBonusType	bonusType;
	public	BonusManagerScript				bonusManager;

	public override void Init()
	{
		base.Init();
		
		Attract = true;
	}
	
	protected override void ModifyScore()
	{
		bonusManager.AddBonus(bonusType);
	}
}
