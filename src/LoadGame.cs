using UnityEngine;

public class LoadGame : MonoBehaviour {
	public Transform game;
	// Use this for initialization
	void Start () 
	{
		GameObject obj = GameObject.FindGameObjectWithTag("GamePlay");
		if (obj == null)
			Instantiate(game, game.position, game.rotation);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
