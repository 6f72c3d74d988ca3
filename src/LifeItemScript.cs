/*
 * Attracting pickup that heals the player instead of adding score.
 */
using UnityEngine;

public class LifeItemScript : ItemScript {
	
	public override void Init()
	{
		base.Init();
		Attract = true;
	}

	protected override void ModifyScore()
	{
		Player.Heal();
	}
}
