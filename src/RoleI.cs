/*
 * Base for gangster AI. A subclass calls StartRole once to cache its NavMeshAgent, the player, the
 * hide points and a starting destination, then calls UpdateRole each frame, which runs the virtual
 * handler for roleState. States without a case, such as Die, do nothing. ChangeRoleState zeroes
 * starTime so the new state's timer starts over. HitRole passes a shot to the subclass's Killed
 * unless the role is already dead. The player transforms are static, so every role shares the last
 * one found.
 */
using UnityEngine;

public class RoleI : MonoBehaviour {

	public static Transform towardPlayer;
	public static Transform playerObj;

	protected const float REACHTARGETDISTANCE = 1.0f;

	public RoleState roleState = RoleState.Idle;
	public float blood = 100;
	public float defense = 1;
	public float attackforce = 2;
	public float attackTimeInterval = 0.3f;
	public float hitPlayRandom = 0.3f;
	public float seeDistance = 20;

	protected NavMeshAgent man;
	protected Vector3 destination;
	protected GameObject[] hidePoints;
	protected float starTime;
	protected float TIMELONG;
	protected int findingPlayerCount;
	protected float beginAttackTime;

	protected void StartRole(){
		man = GetComponent<NavMeshAgent>();
		GameObject player = GameObject.FindGameObjectWithTag("Player");
		// With no Player in the scene, the statics keep whatever an earlier role stored.
		if(player){
			playerObj = player.transform;
			towardPlayer = player.transform;
		}
		hidePoints = GameObject.FindGameObjectsWithTag("HidePoint");
		destination = transform.position;
	}

	protected void UpdateRole(){
		switch(roleState){
		case RoleState.Idle:
			PlayIdleAi();
			break;
		case RoleState.Hide:
			PlayHideAi();
			break;
		case RoleState.ReadyFight:
			PlayReadyFightAi();
			break;
		case RoleState.Fighting:
			PlayFightingAi();
			break;
		case RoleState.FindingPlayer:
			PlayFindingPlayerAi();
			break;
		case RoleState.Reload:
			PlayReloadAi();
			break;
		case RoleState.RandomWalk:
			PlayRandomWalkAi();
			break;
		case RoleState.SeekHostage:
			SeekHostageAi();
			break;
		case RoleState.NurseHostage:
			NurseHostage();
			break;
		}
	}

	public void ChangeRoleState(RoleState rs){
		roleState = rs;
		starTime = 0;
	}

	// the player's bullet, on the body or the head
	public void HitRole(bool bHitHead){
		if(roleState!=RoleState.Die)
			Killed(bHitHead);
	}

	protected void RoleDIe(){
		roleState = RoleState.Die;
	}

	// nothing in the scene has a collider: only the distance hides the target
	protected bool CanSeeTarget(Transform target){
		// A null target is never seen; otherwise the ToolsR distance must be at most seeDistance.
		return target && Distance2Pos(transform.position,target.position)<=seeDistance;
	}

	protected bool NoObstacle(){
		return true;
	}

	/// <summary>
	/// Turns about the vertical only, at up to 360 degrees a second, and is true within 15 degrees.
	/// At deltaTime 0.05 that is 18 degrees a frame, so a 90 degree turn takes 5 frames.
	/// </summary>
	protected bool TowardTarget(Transform target){
		Vector3 dir = target.position-transform.position;
		dir.y = 0;
		Quaternion toQ = Quaternion.LookRotation(dir);
		transform.rotation = Quaternion.RotateTowards(transform.rotation,toQ,360*Time.deltaTime);
		return Quaternion.Angle(transform.rotation,toQ)<15;
	}

	protected void RandomDestination(){
		// Picks a point in an 8 by 8 square around the player, or around itself without one.
		// Example: player at (10,0,0) with draws -4 and 3 gives (6,0,3).
		Vector3 center = playerObj ? playerObj.position : transform.position;
		destination = center+new Vector3(Random.Range(-4.0f,4.0f),0,Random.Range(-4.0f,4.0f));
	}

	protected float Distance2Pos(Vector3 pos1,Vector3 pos2){
		return ToolsR.Distance2Pos(pos1,pos2);
	}

	public virtual void ReloadComplete(){}
	protected virtual void Killed(bool bHitHead){}
	protected virtual void PlayIdleAi(){}
	protected virtual void PlayHideAi(){}
	protected virtual void PlayReadyFightAi(){}
	protected virtual void PlayFightingAi(){}
	protected virtual void PlayFindingPlayerAi(){}
	protected virtual void PlayReloadAi(){}
	protected virtual void PlayRandomWalkAi(){}
	protected virtual void SeekHostageAi(){}
	protected virtual void NurseHostage(){}
}
