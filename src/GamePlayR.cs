/*
 * Lives on the object kept across loads. Its Awake creates the player data and the managers in
 * GameR and caches the sound and resource components on the same object. After each scene whose
 * name starts with map, it clears bGameOver, sets Play and has the mode manager spawn the round's
 * roles.
 */
using UnityEngine;

public class GamePlayR : MonoBehaviour {

	public static GameSoundResPlayR gameSoundResPlay;
	public static GameResR gameRes;

	public bool bGameOver = false;

	void Awake () {
		DontDestroyOnLoad(gameObject);
		PlayerRManager.player = new PlayerR();
		GameR.weaponManager = new WeaponManagerR();
		GameR.mapManager = new MapManagerR();
		GameR.modeManager = new ModeManagerR();
		GameR.gameManager = this;
		GameR.gameSoundRes = GetComponent<GameSoundResR>();
		gameSoundResPlay = GetComponent<GameSoundResPlayR>();
		gameRes = GetComponent<GameResR>();
	}

	void OnLevelWasLoaded(int level){
		if(!Application.loadedLevelName.StartsWith("map"))
			return;
		bGameOver = false;
		GameR.SetGameState(GameState.Play);
		GameR.modeManager.CreateModeRoles();
	}
}
