/*
 * Plays the held weapon's animations and tracks when it may fire again. Reload, draw and shoot1
 * clear bShoot. Once the clip stops, Update sets bShoot again and sends setShoot(true) upward. Gun
 * 8 runs a pin-pull, throw and deploy chain, and gun 4 reloads with timed shell and bolt messages.
 */
using UnityEngine;

public class WeaponAnimR : MonoBehaviour {
	
	float preShootTime;
	bool bShoot=true;

	// Use this for initialization
	void Awake () {
		GetComponent<Animation>().Stop();
	}
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		if(!bShoot)
			if(!GetComponent<Animation>().isPlaying){
				bShoot=true;
				gameObject.SendMessageUpwards("setShoot",true);
			}
	}
	
	public void idle(){
		GetComponent<Animation>().CrossFade("idle");
	}
	
	public void  reload(){
		if(PlayerRManager.player.curSelectedGun==8){
			// Gun 8 plays no reload clip, so Update re-enables firing as soon as no animation is
			// playing.
			bShoot = false;
			return;
		}
		if(PlayerRManager.player.curSelectedGun==4){
			// bShoot stays true, so setShoot waits until m3draw clears it at 1.5 seconds and the
			// animation has ended.
			bShoot=true;
			Invoke("m3Insert",0.1f);
			Invoke("m3Insert",0.6f);
			GetComponent<Animation>().Play("reload");
			Invoke("m3draw",1.5f);
			return;
		}
		bShoot = false;
		GetComponent<Animation>().Play("reload");
	}

	public void  draw(){
		if(PlayerRManager.player.curSelectedGun==8){
			DeployBomb();
			return;
		}
		WeaponR wr = GameR.weaponManager.GetCurSelectWeapon();
		// The shot interval is 22% of the shoot1 clip, so a 1-second clip gives 0.22 seconds.
		wr.SetShootingInterval(GetComponent<Animation>()["shoot1"].clip.length*0.22f);
		bShoot = false;
		GetComponent<Animation>().Play("draw");
	}
	
	public void shoot1(){
		if(PlayerRManager.player.curSelectedGun==8){
			PullinBomb();
			return;
		}
		bShoot = false;
		GetComponent<Animation>().Stop();
		GetComponent<Animation>()["shoot1"].speed=1;
		GetComponent<Animation>().Play("shoot1");
	}

	public void  shoot1Loop(){

	}

	public void  shootFast(){
		// Returning here avoids restarting the looping clip on each call.
		if(GetComponent<Animation>().IsPlaying("shootfast")){
			return;
		}
		
		GetComponent<Animation>()["shootfast"].wrapMode=WrapMode.Loop;
		GetComponent<Animation>()["shootfast"].speed=2.5f;
		GetComponent<Animation>().Play("shootfast");
	}

	public void  shootEmpty(){

	}

	//======bomb=========

	private void PullinBomb(){
		GetComponent<Animation>()["pullpin"].speed=1;
		GetComponent<Animation>().Play("pullpin");
		// The chain plays pullpin, then throw after 0.6 seconds, then deploy 0.5 seconds later,
		// which clears bShoot.
		Invoke("throwBomb", 0.6f);
	}

	private void throwBomb(){
		GetComponent<Animation>()["throw"].speed=1;
		GetComponent<Animation>().Play("throw");
		Invoke("DeployBomb", 0.5f);
	}

	private void DeployBomb(){
		bShoot = false;
		GetComponent<Animation>().Play("deploy");
	}

	//m3
	public  void BoltpullSound(){

	}

	public  void m3draw(){
		SendMessageUpwards("BoltpullSound",SendMessageOptions.DontRequireReceiver);
		bShoot=false;
	}

	public void m3Insert(){
		SendMessageUpwards("InsertshellSound");
	}
}
