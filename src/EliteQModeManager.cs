using UnityEngine;

public class EliteQModeManager : MonoBehaviour {

	public static EliteQModeManager eliteQModeManager;

	public GameObject zombie;
	public Transform[] points;

	void Awake () {
		eliteQModeManager = this;
	}

	// the gangsters of GangsterQModeManager, and zombies at its own points
	public void CreateQGAndZ(){
		GangsterQModeManager.gangsterQModeManager.CreateQGangsters();
		for(int i=0;i<points.Length;i++)
			Instantiate(zombie,points[i].position,points[i].rotation);
	}
}
