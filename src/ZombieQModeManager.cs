/*
 * Spawns one zombie copy at every spawn point, using that point's position and rotation.
 */
using UnityEngine;

public class ZombieQModeManager : MonoBehaviour {

	public static ZombieQModeManager zombieQModeManager;

	public GameObject zombie;
	public Transform[] points;

	void Awake () {
		zombieQModeManager = this;
	}

	public void CreateQZombies(){
		for(int i=0;i<points.Length;i++)
			Instantiate(zombie,points[i].position,points[i].rotation);
	}
}
