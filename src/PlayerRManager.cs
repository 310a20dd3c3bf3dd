/*
 * At Start it links itself and its object into the shared PlayerR, so GamePlayR must have created
 * that first, and it adds its own AudioSource. ApplyDamage is ignored outside Play. When
 * ReduceBlood's result falls to 0 or below, it pins blood at 0 and ends the round as lost.
 */
using UnityEngine;

public class PlayerRManager : MonoBehaviour {

	public static PlayerR player;

	public AudioClip insertShell;

	public bool bShoot = true;

	private AudioSource playerAudio;

	// Use this for initialization
	void Start () {
		player.SetPlayerManager(this);
		player.playerController = gameObject;
		playerAudio = gameObject.AddComponent<AudioSource>();
	}

	public void ApplyDamage(float damage){
		if(GameR.gameState!=GameState.Play)
			return;
		if(player.ReduceBlood(damage)<=0){
			player.setBlood(0);
			GameR.gameManager.bGameOver = true;
			GameR.SetGameState(GameState.GAMEOVER);
			Debug.Log("Round lost");
		}
	}

	public void setShoot(bool b){
		bShoot = b;
	}

	public void InsertshellSound(){
		if(!GameR.bSound)
			return;
		playerAudio.clip = insertShell;
		playerAudio.Play();
	}
}
