/*
 * Runs a bomb-mode round. CreateQGangsters resets the static counters and spawns the selected
 * level's number of gangsters from one template, cycling through the spawn points. CheckQGangsters
 * ends the round once killedCount reaches that number, raises this map's stored bomb level and
 * flushes the saved prefs. killedCount is static and nothing here raises it, so kills are counted
 * from outside.
 */
using UnityEngine;

public class BreakBombModeManager : MonoBehaviour {

	public static BreakBombModeManager breakBombModeManager;
	public static int killedCount = 0;
	public static int headshots = 0;
	public static int curSelectLevel = 1;
	public static bool breakingBomb = false;

	public GameObject gangster;
	public Transform[] points;

	private int gangstersCount;

	void Awake () {
		breakBombModeManager = this;
	}

	public void CreateQGangsters(){
		killedCount = 0;
		headshots = 0;
		breakingBomb = false;
		gangstersCount = NumericalBreakBombModeManager.getGangstersCount(curSelectLevel);
		for(int i=0;i<gangstersCount;i++)
			Instantiate(gangster,points[i%points.Length].position,points[i%points.Length].rotation);
	}

	public void CheckQGangsters(){
		if(killedCount<gangstersCount)
			return;
		GameR.SetGameState(GameState.GAMEOVER);
		int mapIndex = GameR.mapManager.curMapIndex-1;
		// The stored level only moves forward: winning level 3 while 5 is stored leaves 5, while
		// winning it with 3 stored makes it 4.
		if(GameR.modeManager.getBombBreakModeLevel(mapIndex)<=curSelectLevel)
			GameR.modeManager.setBombBreakModeLevel(mapIndex,curSelectLevel+1);
		PreviewLabs.PlayerPrefs.Flush();
		Debug.Log("Round won");
	}
}
