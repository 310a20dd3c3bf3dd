/*
 * Level mode borrows the bomb mode's level choice. Both the gangster count, read from
 * NumericalBreakBombModeManager's table, and the level unlocked on a win come from
 * BreakBombModeManager.curSelectLevel. Only the record kept is level mode's own, one per map.
 */
using UnityEngine;

public class LevelModeManager : MonoBehaviour {

	public static LevelModeManager levelModeManager;
	public static int killedCount = 0;
	public static int headshots = 0;

	public GameObject gangster;
	public Transform[] points;

	private int gangstersCount;

	void Awake () {
		levelModeManager = this;
	}

	public void CreateQGangsters(){
		killedCount = 0;
		headshots = 0;
		// Example: curSelectLevel 4 reads gangstersCounts[3], so 5 gangsters.
		gangstersCount = NumericalBreakBombModeManager.getGangstersCount(BreakBombModeManager.curSelectLevel);
		for(int i=0;i<gangstersCount;i++)
			Instantiate(gangster,points[i%points.Length].position,points[i%points.Length].rotation);
	}

	public void CheckQGangsters(){
		if(killedCount<gangstersCount)
			return;
		GameR.SetGameState(GameState.GAMEOVER);
		int mapIndex = GameR.mapManager.curMapIndex-1;
		if(GameR.modeManager.getLevelModeLevel(mapIndex)<=BreakBombModeManager.curSelectLevel)
			GameR.modeManager.setLevelModeLevel(mapIndex,BreakBombModeManager.curSelectLevel+1);
		PreviewLabs.PlayerPrefs.Flush();
		Debug.Log("Round won");
	}
}
