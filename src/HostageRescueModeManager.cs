/*
 * Runs a hostage-rescue round like the bomb mode, but with two gangster templates. Spawning
 * alternates templates by i % 2 and spawn points by i % points.Length. A win raises this map's
 * stored hostage level. With the scene's AK47 and M4 templates, level 6 spawns 5 gangsters: AK47,
 * M4, AK47, M4, AK47.
 */
using UnityEngine;

public class HostageRescueModeManager : MonoBehaviour {

	public static HostageRescueModeManager hostageRescueModeManager;
	public static int killedCount = 0;
	public static int headshots = 0;
	public static int curSelectLevel = 1;
	public static bool rescueingHostag = false;

	public GameObject[] gangsters;
	public Transform[] points;

	private int gangstersCount;

	void Awake () {
		hostageRescueModeManager = this;
	}

	public void CreateQGangsters(){
		killedCount = 0;
		headshots = 0;
		rescueingHostag = false;
		// The static hostage lists of both gangster kinds are cleared so nothing from the last
		// round carries over.
		TerroristForResuedHostage.hostageObjs = null;
		TerroristForResuedHostage2.hostageObjs = null;
		gangstersCount = NumericalHostageRescueModeManager.getGangstersCount(curSelectLevel);
		for(int i=0;i<gangstersCount;i++)
			Instantiate(gangsters[i%gangsters.Length],points[i%points.Length].position,points[i%points.Length].rotation);
	}

	public void CheckQGangsters(){
		if(killedCount<gangstersCount)
			return;
		GameR.SetGameState(GameState.GAMEOVER);
		int mapIndex = GameR.mapManager.curMapIndex-1;
		if(GameR.modeManager.getHostageRescueModeLevel(mapIndex)<=curSelectLevel)
			GameR.modeManager.setHostageRescueModeLevel(mapIndex,curSelectLevel+1);
		PreviewLabs.PlayerPrefs.Flush();
		Debug.Log("Round won");
	}
}
