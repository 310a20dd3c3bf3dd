using UnityEngine;

public class TAnimIndex2 {
	public float fDie;	// 0,1,2,3
	public float fRandowmWalk; // 0,1行走还是跑
	public float fFindingPlayer; // 0 normal walk, 1 run
	public float fStandRunWalkOrCrouchShoot;	// 0 stand, 1 crouch, 2 walk, 3 run, 4,5 crouch run
	public float fIdle;
	
	public void init()
	{
		fIdle = Random.Range(0,2);
		fDie = Random.Range(0,4);
		fFindingPlayer = Random.Range(0,2);
		fRandowmWalk = Random.Range(0,2);
		fStandRunWalkOrCrouchShoot = Random.Range(0,6);
	}
	
	public void RandomFindingPlayer()
	{
		fFindingPlayer = Random.Range(0,2); // 0 normal walk, 1 run
	}
	
	public void RandowmWalk()
	{
		fRandowmWalk = Random.Range(0,2); //0 normal walk, 1 run
	}
	public void RandowmStandRunOrWalkShoot()
	{
		if(Random.Range(0,10)<=6)
			fStandRunWalkOrCrouchShoot = Random.Range(0,2);// 0 stand, 1 crouch
		else
			fStandRunWalkOrCrouchShoot = Random.Range(2,4);// 2 walk, 3 run
		
	}
	

}
