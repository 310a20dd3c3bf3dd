/*
 * Spawns one gangster per spawn point, so the number of points is also the number of kills that
 * wins. CheckQGangsters then ends the round and saves a won record with the kills and headshots
 * through the player's setter for the current mode. In any other mode, such as LevelMode, nothing
 * is saved. Both counters reset at each spawn.
 */
using UnityEngine;

public class GangsterQModeManager : MonoBehaviour {

	public static GangsterQModeManager gangsterQModeManager;
	public static int killedCount = 0;
	public static int headshots = 0;

	public GameObject gangster;
	public Transform[] points;

	void Awake () {
		gangsterQModeManager = this;
	}

	public void CreateQGangsters(){
		killedCount = 0;
		headshots = 0;
		for(int i=0;i<points.Length;i++)
			Instantiate(gangster,points[i].position,points[i].rotation);
	}

	public void CheckQGangsters(){
		if(killedCount<points.Length)
			return;
		GameR.SetGameState(GameState.GAMEOVER);
		switch(GameR.modeManager.curMode){
		case GameMode.CompetitiveMode:
			PlayerRManager.player.setCTJ(true,killedCount,headshots);
			break;
		case GameMode.SniperMode:
			PlayerRManager.player.setSTJ(true,killedCount,headshots);
			break;
		case GameMode.KnifeMode:
			PlayerRManager.player.setKTJ(true,killedCount,headshots);
			break;
		case GameMode.EliteMode:
			PlayerRManager.player.setETJ(true,killedCount,headshots);
			break;
		}
		Debug.Log("Round won");
	}
}
