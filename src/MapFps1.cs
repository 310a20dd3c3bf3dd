/*
 * Runs the map picker. ShowMap opens the store on its first tab and shows the panel under the MAP
 * state.
 */
using UnityEngine;

public class MapFps1 : MonoBehaviour {

	public static MapFps1 mapScript;

	public GameObject mapFps1 ;

	
	// Use this for initialization
	void Awake () {
		mapScript = this;
		mapFps1.SetActive(false);
	}

	public void OnClick(){
		string name = UIButton.current.gameObject.name;
		
		// Map1 to Map4 set map indices 1 to 4, hide the store's level view and close the panel.
		// Any other name only plays the click sound.
		switch(name){
		case "Map1":
			GameR.mapManager.SetCurMapIndex(1);
			StoreFps1.storeScript.ShowLevel(false);
			mapFps1.SetActive(false);
			break;

		case "Map2":
			GameR.mapManager.SetCurMapIndex(2);
			StoreFps1.storeScript.ShowLevel(false);
			mapFps1.SetActive(false);
			break;

		case "Map3":
			GameR.mapManager.SetCurMapIndex(3);
			StoreFps1.storeScript.ShowLevel(false);
			mapFps1.SetActive(false);
			break;
			
		case "Map4":
			GameR.mapManager.SetCurMapIndex(4);
			StoreFps1.storeScript.ShowLevel(false);
			mapFps1.SetActive(false);
			break;
		}
		
		GameSoundResR.gameSoundRes.ButtonClick();
	}

	public void ShowMap(){
		StoreFps1.storeScript.ShowStoreOnly();
		StoreFps1.storeScript.ShowSelectedTab(0);

		GameR.gameState = GameState.MAP;
		mapFps1.SetActive(true);
	}

	public void HideMap(){
		mapFps1.SetActive(false);
	}
}
