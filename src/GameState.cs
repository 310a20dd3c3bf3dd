/// <summary>
/// Overall game phase in GameR.gameState; rounds run in Play and end in GAMEOVER.
/// </summary>
public enum GameState {
	MENU,
	LOADING,
	EXIT,
	MAP,
	LEVELINFO,
	PROGRESS,
	Play,
	GAMEOVER
}
