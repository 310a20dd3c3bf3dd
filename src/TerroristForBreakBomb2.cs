/*
 * Applies weapon damage to this break-bomb enemy, doubled on headshots and scaled by defense. On
 * death, it updates the mode's kill and headshot counts and asks the mode manager to check the
 * remaining gangsters.
 */
using UnityEngine;

public class TerroristForBreakBomb2 : Terrorist2 {

	protected override void Killed(bool bHitHead)
	{
		if(bHitHead)
			blood -= 2 * GameR.weaponManager.GetCurSelectWeapon().attackPower * defense;
		else
			blood -= GameR.weaponManager.GetCurSelectWeapon().attackPower * defense;
		// The health bar gets 0.01 × blood, so 60 shows 0.6.
		if(blood>0)// 还有生命值
		{
			QDT.qdt.showEnemyBlood(0.01f * blood);
			GameSoundResPlayR.gameSoundResPlayR.PlayHit();
		}
		else
		{
			RoleDIe();
			blood = 0;
			if(bHitHead)
			{
				QDT.qdt.ShowHeadShot();
				BreakBombModeManager.headshots++;
				GameSoundResPlayR.gameSoundResPlayR.PlayNiceSound();
			}
			
			BreakBombModeManager.killedCount++;
			QDT.qdt.showEnemyBlood(0);
			gameObject.tag = "GangstersDeath";
			man.Stop();
			man.height = 0.01f;
			GameSoundResPlayR.gameSoundResPlayR.PlayGDie();
			ChangeRoleState(RoleState.Die);
			
			BreakBombModeManager.breakBombModeManager.CheckQGangsters();
		}
	}

}
