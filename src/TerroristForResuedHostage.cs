/*
 * Extends Terrorist2 with hostage duty: once an enemy has gone to guard a hostage, losing the
 * player sends it back to that hostage instead of searching. SeekHostageAi walks to one hostage
 * picked at random, NurseHostage waits within 1 unit of it, and either state switches to Fighting
 * when the player shows up. Killed credits kills to HostageRescueModeManager and removes the agent
 * component.
 */
using UnityEngine;

public class TerroristForResuedHostage : Terrorist2
{
	/// <summary>
	/// Shared by every instance of this class and filled on the first SeekHostageAi call.
	/// </summary>
	public static GameObject [] hostageObjs = null; 
	private Transform hostageTran;
	/// <summary>
	/// Set the first time the role seeks or guards a hostage and never cleared, so later losses of
	/// sight always lead back to SeekHostage.
	/// </summary>
	private bool bNursedHostage;
	protected override void PlayFightingAi()
	{
		if(tAnimIndex.fStandRunWalkOrCrouchShoot != 0 && tAnimIndex.fStandRunWalkOrCrouchShoot != 1)
		{
			// Unlike Terrorist2, the moving branch doesn't call man.Resume.
			man.SetDestination(destination);
			if(Distance2Pos(transform.position, man.destination) <= REACHTARGETDISTANCE)
			{
				man.Stop();
				starTime = 0;
				tAnimIndex.RandowmStandRunOrWalkShoot();
				RandomDestination();// 随机再选择一个目标位置
			}
		}
		else
		{
			man.Stop();
			if(starTime == 0)
			{
				starTime = Time.time;
				TIMELONG = Random.Range(5.5f,10.5f);
			}
			if(Time.time-starTime>=TIMELONG)
			{
				starTime = 0;
				tAnimIndex.RandowmStandRunOrWalkShoot();
			}
		}
		
		if(!CanSeeTarget(RoleI.towardPlayer))
		{
			if(bNursedHostage)
			{
				ChangeRoleState(RoleState.SeekHostage);
			}
			else
			{
				ChangeRoleState(RoleState.FindingPlayer);
			}
		}
		else if(TowardTarget(RoleI.towardPlayer))// 判断是否对着player，如果对着则射击
		{
			ShootGun();
		}
	}

	protected override void SeekHostageAi ()
	{
		bNursedHostage = true;
		if(hostageObjs == null)
			hostageObjs = GameObject.FindGameObjectsWithTag("Hostage");
		if(hostageObjs == null)
			return ;
		
		// Each enemy keeps the hostage it first picked.
		if(null == hostageTran)
			hostageTran = hostageObjs[Random.Range(0,hostageObjs.Length)].transform;
		
		destination = hostageTran.position;
		man.SetDestination(hostageTran.position);

		// Arrival uses a fixed 1-unit radius instead of REACHTARGETDISTANCE.
		if(Distance2Pos(transform.position,man.destination)<= 1)
		{
			man.Stop();
			ChangeRoleState(RoleState.NurseHostage);
		}
		
		if(CanSeeTarget(RoleI.towardPlayer) && Distance2Pos(transform.position,RoleI.playerObj.position) <= 5)
		{
			ChangeRoleState(RoleState.Fighting);
		}
		
	}

	protected override void NurseHostage()
	{
		bNursedHostage = true;
		if(CanSeeTarget(RoleI.towardPlayer))
		{
			ChangeRoleState(RoleState.Fighting);
			RandomDestination();
		}
		else
		{
			// Drifting more than 1 unit from the hostage sends the role back to seek it.
			if(Distance2Pos(transform.position,man.destination)>1)
			{
				ChangeRoleState(RoleState.SeekHostage);
			}
			else
			{
				//护理人质
			}
		}
	}

	protected override void Killed(bool bHitHead)
	{
		if(bHitHead)
			blood -= 2 * GameR.weaponManager.GetCurSelectWeapon().attackPower * defense;
		else
			blood -= GameR.weaponManager.GetCurSelectWeapon().attackPower * defense;
		if(blood > 0)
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
				HostageRescueModeManager.headshots++;
				GameSoundResPlayR.gameSoundResPlayR.PlayNiceSound();
			}
			
			HostageRescueModeManager.killedCount++;
			QDT.qdt.showEnemyBlood(0);
			gameObject.tag = "GangstersDeath";
			man.Stop();
			// The agent component is destroyed and man nulled, so later code must check man before
			// using it.
			if(man) { Destroy(man); man = null; }

			GameSoundResPlayR.gameSoundResPlayR.PlayGDie();
			ChangeRoleState(RoleState.Die);
			
			HostageRescueModeManager.hostageRescueModeManager.CheckQGangsters();
		}
	}
}
