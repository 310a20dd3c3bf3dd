/*
 * Static state shared by every script: the game phase, the sound switch, input settings and the
 * managers. The managers stay null until GamePlayR's Awake fills them.
 */
using UnityEngine;

public class GameR {
	public static GameState gameState = GameState.MENU;
	public static bool bSound = true;
	public static float sensitivityValue = 1.0f;
	public static float smoothSpeed = 1.0f;
	public static WeaponManagerR weaponManager;
	public static MapManagerR mapManager;
	public static ModeManagerR modeManager;
	public static GamePlayR gameManager;
	public static GameSoundResR gameSoundRes;
	public static AsyncOperation async;

	public static void SetGameState(GameState gs){
		gameState = gs;
	}

	public static void SetSensitivityValue(float sv){
		sensitivityValue = sv;
	}

	public static void SetSmoothSpeed(float ss){
		smoothSpeed = ss;
	}
}
