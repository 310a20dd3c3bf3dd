/*
 * Runs an enemy gunman each frame: LateUpdate calls the base role update, then UpdateAnim turns
 * the current roleState into a locomotion animation and the agent man's speed, stop/resume and
 * destination. The Play*Ai overrides move the role between states: idle, hide, ready and
 * random-walk states switch to Fighting when the player is visible and within 5 units, Fighting
 * loses sight into FindingPlayer, an empty clip leads to Reload, and ReloadComplete returns to
 * Fighting. tAnimIndex holds the rolled animation variants, starTime and TIMELONG time the stance
 * and search phases, and bulletsPerClip counts rounds. Killed applies player damage and, at zero
 * blood, runs the death sequence and notifies the mode manager.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class Terrorist2 : RoleI {
	
	/// <summary>
	/// Its position is the muzzle point from which tracer effects and projectiles spawn and aim
	/// toward the target.
	/// </summary>
	public GameObject fireEffectParticleSystem; 
	[HideInInspector]
	public TAnimIndex2 tAnimIndex= new TAnimIndex2();
	public GType gtType;

	private TLocomotion2 tLocomotion;
	protected Animator animator;

	public Vector3	 target = Vector3.zero;
	
	private Vector3 preCorner = Vector3.zero * 100000;
	
	private Quaternion toQ = Quaternion.identity;
	
	/// <summary>
	/// Rounds left; ShootGun decrements it once per shot and ReloadComplete refills it to 30.
	/// </summary>
	protected float bulletsPerClip = 30;
	
	public GameObject MuzzleFlash;

	
	private QGangsterSoundController gSoundC;
	/// <summary>
	/// Offset from the feet to gun height, used in UpdateAnim to measure the aim angle from the gun
	/// rather than the ground.
	/// </summary>
	private Vector3 gBodyH = new Vector3(0, 1.129618f ,0);// 火枪高度
	
	void Start()
	{
		// Variants must be rolled before the first UpdateAnim reads them; the animator is fetched
		// before TLocomotion2 is built because it is passed in.
		tAnimIndex.init();
		StartRole();
		animator = GetComponent <Animator> ();
		
		tLocomotion = new TLocomotion2(animator,this);
		gSoundC = GetComponent<QGangsterSoundController>();
	}	
	
	void LateUpdate()
	{
		if(GameR.gameState == GameState.Play)
		{
			UpdateRole();
			if(roleState != RoleState.Die)
			{
				// Fighting pins angularSpeed to 0 so the agent doesn't turn the body while
				// shooting; every other living state lets it turn at 360.
				if(roleState == RoleState.Fighting)
				{
					man.angularSpeed = 0;
				}
				else
				{
					man.angularSpeed =360;
				}
			}
			UpdateAnim();
		}
		else
		{
			// Outside Play, a game-over makes every living enemy fall back to RandomWalk and keep
			// animating.
			if(GameR.gameManager.bGameOver)
			{
				if(roleState != RoleState.Die && roleState != RoleState.RandomWalk)
				{
					ChangeRoleState(RoleState.RandomWalk);
				}
				UpdateAnim();
			}
			else
				if(man)man.Stop();// 游戏结束了但是没赢，会走
		}
		
	}// lateupdate
	
	/// <summary>
	/// Only sets animation and movement for the current state; state changes themselves happen in
	/// the AI methods and Killed.
	/// </summary>
	void UpdateAnim()
	{
		switch(roleState)
		{
		case RoleState.Idle:
		case RoleState.Hide:
			tLocomotion.DoIdle(tAnimIndex.fIdle);
			man.Stop();
			break;
			
		case RoleState.RandomWalk:
			if(tAnimIndex.fRandowmWalk == 0)
			{
				tLocomotion.DoWalk();
				man.speed = 1.7f;
			}
			else
			{
				tLocomotion.DoRun();
				man.speed = 3.5f;
			}
			
			man.Resume();
			man.SetDestination(destination);
			
			break;
		case RoleState.Fighting:
			// ShootGun's own interval check limits how often a shot actually fires, however often
			// it is called.
			if(CanSeeTarget(RoleI.towardPlayer) && TowardTarget(RoleI.towardPlayer))
				ShootGun();
			float cha = -RoleI.towardPlayer.position.y+(transform.position+gBodyH).y;
			float dis = Vector3.Distance(RoleI.towardPlayer.position,transform.position+gBodyH);
			// Sine of the angle down from gun height to the player, passed to the shoot animations
			// as aim pitch; e.g. cha 1.13 over dis 11.3 gives 0.1, and it goes negative when the
			// player is above the gun.
			float fshoot = cha/dis;
			
			// The float stance is truncated to an int; 0 and 1 shoot in place, 2 to 5 shoot while
			// moving toward destination, and 4 and 5 play the same crouch-run at 2.0.
			switch((int)tAnimIndex.fStandRunWalkOrCrouchShoot)
			{
			case 0:
				tLocomotion.DoShoot(fshoot);
				
				man.Stop();
				break;
			case 1:
				tLocomotion.DoCrouchShoot(fshoot);
				man.Stop();
				break;
			case 2:
				tLocomotion.DoWalkShoot(fshoot);
				man.speed = 3.7f;
				man.Resume();
				man.SetDestination(destination);
				break;
			case 3:// 跑-100%
				tLocomotion.DoRunShoot(fshoot);
				man.speed = 3.7f;
				man.Resume();
				man.SetDestination(destination);
				break;
			case 4:// 蹲下跑
				tLocomotion.DoCrouchRunShootRight(fshoot);
				man.speed = 2.0f;
				man.Resume();
				man.SetDestination(destination);
				break;
			case 5:// 蹲下跑
				tLocomotion.DoCrouchRunShootRight(fshoot);
				man.speed = 2.0f;
				man.Resume();
				man.SetDestination(destination);
				break;
			}
			break;
			
		case RoleState.FightingDestroyObj:
			break;
		case RoleState.FightingEggObj:
			break;
		// Only picks the pace here; where the agent goes is set by PlayFindingPlayerAi.
		case RoleState.FindingPlayer:
			if(tAnimIndex.fFindingPlayer == 0)// 比较慢动画
			{
				tLocomotion.DoWalk();
				man.speed = 1.7f;
			}
			else //跑动画
			{
				tLocomotion.DoRun();
				man.speed = 3.5f;
			}
			
			break;
		case RoleState.FindingDestroyObj:
			break;
		case RoleState.FindingEggObj:
			break;
		case RoleState.Reload:
			
			man.Stop();
			tLocomotion.DoReload();
			break;
		case RoleState.Die:
			tLocomotion.DoDie(tAnimIndex.fDie);
			if(man)man.Stop();
			break;
		case RoleState.Hited:
			break;
			
		case RoleState.SeekHostage:
			if(tAnimIndex.fRandowmWalk == 0)
			{
				tLocomotion.DoWalk();
				man.speed = 1.7f;
			}
			else
			{
				tLocomotion.DoRun();
				man.speed = 3.5f;
			}
			man.Resume();
			man.SetDestination(destination);
			break;
		case RoleState.NurseHostage:
			tLocomotion.DoIdle(tAnimIndex.fIdle);
			man.Stop();
			break;

		}// switch
		
	}
	
	/// <summary>
	/// Seeing the player picks a new destination; losing sight sends the role to a random hide
	/// point for PlayHideAi to walk to.
	/// </summary>
	protected override void PlayIdleAi()
	{
			if(CanSeeTarget(RoleI.towardPlayer))
			{
				if(Distance2Pos(transform.position,RoleI.playerObj.position)<=5)
				{
					ChangeRoleState(RoleState.Fighting);// 在对方面前而且很近的时候，开始战斗
				}
				RandomDestination();
			}
			else
			{
				ChangeRoleState(RoleState.Hide);
				destination = hidePoints[Random.Range(0,hidePoints.Length)].transform.position;
			}
		
	}
	
	protected override void PlayReloadAi()
	{
		// Stays put until fReload reaches 2, then keeps wandering, picking a fresh destination on
		// arrival.
		if(tLocomotion.fReload >= 2)
		{
			if(Distance2Pos(transform.position,man.destination)<= REACHTARGETDISTANCE)
			{
				RandomDestination();// 随机再选择一个目标位置
			}
			man.Resume();
			man.SetDestination(destination);
		}
	}
	
	protected override void PlayHideAi ()
	{
		man.Resume();
		man.SetDestination(destination);
		// Arriving at the hide point ends hiding and waits in ReadyFight.
		if(Distance2Pos(transform.position,man.destination) <= REACHTARGETDISTANCE)
			ChangeRoleState(RoleState.ReadyFight);
		
		if(NoObstacle())
		{
			Vector3 forwardMy  = transform.TransformDirection(Vector3.forward);
			Vector3 forwardPlayer = RoleI.towardPlayer.position - transform.position;
			
			// A positive dot product means the player is in the half-space in front of the body.
			if(Vector3.Dot(forwardMy,forwardPlayer)> 0)//180度范围以外就不躲了
			{
				if(Distance2Pos(transform.position,RoleI.playerObj.position)<=5)
				{
					ChangeRoleState(RoleState.Fighting);// 在对方面前而且很近的时候，开始战斗
				}
				RandomDestination();
			}
		}
	}

	protected override void PlayFightingAi ()
	{
		// Stances 2 to 5 move: on reaching destination the stance and destination are both
		// re-rolled, and starTime is cleared so a switch to a still stance starts a fresh timer.
		if(tAnimIndex.fStandRunWalkOrCrouchShoot == 2 || tAnimIndex.fStandRunWalkOrCrouchShoot == 3 
		   || tAnimIndex.fStandRunWalkOrCrouchShoot == 4 || tAnimIndex.fStandRunWalkOrCrouchShoot == 5)
		{
			man.Resume();
			man.SetDestination(destination);
			if(Distance2Pos(transform.position, man.destination) <= REACHTARGETDISTANCE)
			{
				man.Stop();
				starTime = 0;
				tAnimIndex.RandowmStandRunOrWalkShoot();
				RandomDestination();// 随机再选择一个目标位置
			}// 下一个目的地		   
		}
		else
		{
			man.Stop();
			// A starTime of 0 means no hold timer is running; still stances hold for 5.5 to 10.5
			// seconds before re-rolling.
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
			ChangeRoleState(RoleState.FindingPlayer);
		}
		else if(TowardTarget(RoleI.towardPlayer))// 判断是否对着player，如果对着则射击
		{
			ShootGun();
		}
	}
	
	/// <summary>
	/// Returns true only on a frame that fired; the very first call just starts the clock, so the
	/// first shot comes one attackTimeInterval later.
	/// </summary>
	protected virtual bool ShootGun ()
	{
		if (beginAttackTime == 0.0f)
		{
			beginAttackTime = Time.time;
		}
		
		if (Time.time >= attackTimeInterval + beginAttackTime)
		{
			
			MuzzleFlash.SendMessage("Shoot",SendMessageOptions.DontRequireReceiver);
			
			// hitPlayRandom is the hit chance: a hit damages the player by attackforce and aims
			// the tracer and projectile straight at the player.
			if (Random.value <= hitPlayRandom)
			{
				if(RoleI.playerObj)
				{
					RoleI.playerObj.SendMessage ("ApplyDamage", attackforce,SendMessageOptions.DontRequireReceiver);
					Instantiate(GamePlayR.gameRes.lineEf,fireEffectParticleSystem.transform.position,Quaternion.LookRotation((-fireEffectParticleSystem.transform.position)+RoleI.towardPlayer.position));
					SpawnProjectiles(fireEffectParticleSystem.transform.position,Quaternion.LookRotation((-fireEffectParticleSystem.transform.position)+RoleI.towardPlayer.position));
					//Player hits.
				}
			}
			else
			{
				// A miss aims 1.6 to 2.0 units above or below and left or right of the player,
				// each side picked with even odds, so misses never land on target.
				Vector3 targetAimMiss = RoleI.towardPlayer.position;
				if(Random.Range(0,10) >= 5)
					targetAimMiss.y =targetAimMiss.y+  Random.Range(-2.0f,-1.6f );
				else
					targetAimMiss.y =targetAimMiss.y+  Random.Range(1.6f,2.0f );
				if(Random.Range(0,10) >= 5)
					targetAimMiss.x =targetAimMiss.x+  Random.Range(-2.0f,-1.6f )	;
				else
					targetAimMiss.x =targetAimMiss.x+  Random.Range(1.6f,2.0f )	;
				
				SpawnProjectiles(fireEffectParticleSystem.transform.position,Quaternion.LookRotation((-fireEffectParticleSystem.transform.position)+targetAimMiss));
				Instantiate(GamePlayR.gameRes.lineEf,fireEffectParticleSystem.transform.position,Quaternion.LookRotation((-fireEffectParticleSystem.transform.position)+targetAimMiss));
				
			}
			
			bulletsPerClip--;
			beginAttackTime = Time.time;
			if(gtType == GType.GTAK47)
			{
				GetComponent<AudioSource>().clip = gSoundC.ak47ShootClip;
				GetComponent<AudioSource>().Play();
			}
			else if(gtType == GType.GTM4)
			{
				GetComponent<AudioSource>().clip = gSoundC.m4a1ShootClip[Random.Range(0,gSoundC.m4a1ShootClip.Length)];
				GetComponent<AudioSource>().Play();
			}
			
			return (true);
		}
		
		// Reached only on non-firing calls, so after the 30th shot Reload starts on a later call
		// within the interval; beginAttackTime is cleared so firing after reload waits a full
		// interval again.
		if (bulletsPerClip <= 0)
		{
			ChangeRoleState(RoleState.Reload);
			beginAttackTime = 0;
			if(gtType == GType.GTAK47)
			{
				SendMessage("AK47ClipSound");
			}
			else if(gtType == GType.GTM4)
			{
				SendMessage("M4a1ClipSound");
			}
		}
		
		return (false);
	}
	
	protected void SpawnProjectiles(Vector3 pos,Quaternion r)
	{
		GameObject shootTemp = (GameObject) vp_Utility.Instantiate(GamePlayR.gameRes.ProjectilePrefab,pos,r);
		shootTemp.SendMessage("SetSender", transform, SendMessageOptions.DontRequireReceiver);
		SetSpread(0, shootTemp.transform);
	}
	
	/// <summary>
	/// Rolls the projectile a random 0 to 359 degrees and yaws it by an integer from -4 to 3
	/// degrees.
	/// </summary>
	public void SetSpread(int seed, Transform target) {
		
		target.Rotate(0, 0, Random.Range(0, 360));
		target.Rotate(0, Random.Range(-4, 4), 0);
	}
	
	protected override void PlayReadyFightAi()
	{
		man.Stop();
			if(CanSeeTarget(RoleI.towardPlayer))
			{
				
				if(Distance2Pos(transform.position,RoleI.playerObj.position)<=5)
				{
					ChangeRoleState(RoleState.Fighting);// 在对方面前而且很近的时候，开始战斗
				}
			}
		
	}
	
	protected override void PlayRandomWalkAi()
	{
		// normal walk
		man.Resume();
		man.SetDestination(destination);
		// On arrival the walk/run pace and the next destination are re-rolled together.
		if(REACHTARGETDISTANCE >=  Distance2Pos(transform.position,man.destination))
		{
			tAnimIndex.RandowmWalk(); // 0, normal walk, 1 
			RandomDestination();
		}
		
		if(CanSeeTarget(RoleI.towardPlayer))
		{
			if(Distance2Pos(transform.position,RoleI.playerObj.position)<=5)
			{
				ChangeRoleState(RoleState.Fighting);// 在对方面前而且很近的时候，开始战斗
			}
		}
	}
	
	protected override void PlayFindingPlayerAi ()
	{
		// Every 3 to 5 seconds the search counts one round, re-rolls pace and picks a new
		// destination.
		if(starTime==0)
		{
			starTime = Time.time;
			TIMELONG = Random.Range(3f,5f);// 3=<x<5
		}
		if(Time.time -starTime>=TIMELONG)
		{
			starTime =0;
			findingPlayerCount ++;
			tAnimIndex.RandomFindingPlayer();
			RandomDestination();
		}
		
		// While the bomb or hostage mode flag is set, the search heads straight for the player and
		// the round count resets.
		if(BreakBombModeManager.breakingBomb)// 去目的地查找
		{
			findingPlayerCount = 0;
			man.Resume();	
			man.SetDestination(RoleI.playerObj.position);
		}
		else if(HostageRescueModeManager.rescueingHostag)
		{
			findingPlayerCount = 0;
			man.Resume();
			man.SetDestination(RoleI.playerObj.position);
		}
		else
		{
			// Only a negative findingPlayerCount wanders between random destinations; otherwise
			// the role homes in on the player's position.
			if(findingPlayerCount<0)
			{
				man.Resume();
				man.SetDestination(destination);
				if(Distance2Pos(transform.position,man.destination)<= REACHTARGETDISTANCE)
				{
					man.Stop();
					tAnimIndex.RandomFindingPlayer();
					RandomDestination();
				}
			}
			else
			{
				man.Resume();
				man.SetDestination(RoleI.playerObj.position);
			}
			
		}
		
		// Sight of the player ends the search regardless of mode and clears the round count.
		if(CanSeeTarget(RoleI.towardPlayer))
		{
			Debug.Log("CanSeePlayer");
			findingPlayerCount = 0;
			ChangeRoleState(RoleState.Fighting);// 在对方面前而且很近的时候，开始战斗
			RandomDestination();
		}
		
	}
	
	/// <summary>
	/// Ignored once dead, so a late reload signal cannot revive a killed role into Fighting.
	/// </summary>
	public override void ReloadComplete() {
		if (roleState != RoleState.Die) {
			bulletsPerClip = 30;
			ChangeRoleState(RoleState.Fighting);
		}
	}// rolereload

	public void SetGType(GType gType)
	{
		gtType = gType;
	}
	
	protected override void Killed(bool bHitHead)
	{
		// Damage is the selected weapon's attackPower times defense, doubled for a head hit; e.g.
		// 20 power at defense 1 takes 20 blood, or 40 on the head.
		if(bHitHead)
			blood -= 2 * GameR.weaponManager.GetCurSelectWeapon().attackPower * defense;
		else
			blood -= GameR.weaponManager.GetCurSelectWeapon().attackPower * defense;
		if(blood>0)// 还有生命值
		{
			// The bar value is blood scaled by 0.01, so 60 blood shows as 0.6.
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
				GangsterQModeManager.headshots++;
				GameSoundResPlayR.gameSoundResPlayR.PlayNiceSound();
			}
			
			GangsterQModeManager.killedCount++;
			QDT.qdt.showEnemyBlood(0);
			// Retagging removes the body from anything that looks for the living tag.
			gameObject.tag = "GangstersDeath";
			man.Stop();

			man.height = 0.01f;// 这样角色轴在地上
			GameSoundResPlayR.gameSoundResPlayR.PlayGDie();
			ChangeRoleState(RoleState.Die);
			
			// Called last, after the kill and headshot counters are updated and the role is set to
			// Die.
			GangsterQModeManager.gangsterQModeManager.CheckQGangsters();
		}
		
	}
	
}
