/*
 * Runs a modal exit dialog. ShowExit saves the current game state, switches it to EXIT and opens
 * the panel. OnClick acts on buttons only while that state holds, and closing restores the saved
 * state.
 */
using UnityEngine;

public class ExitFps1 : MonoBehaviour {
		
	public static ExitFps1 exitScript;

	public GameObject exitFps1 ;

	private GameState preState;

	public GameObject exit;
	public GameObject rate;

	public TweenScale ts;



	// Use this for initialization
	void Start () {
		exitScript = this;
		exitFps1.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
	}

	/// <summary>
	/// Clicks that arrive in any other state are ignored, so buttons respond only after ShowExit
	/// has run.
	/// </summary>
	public void OnClick(){
		if(GameR.gameState!=GameState.EXIT)
			return;
		
		string name = UIButton.current.gameObject.name;
		Debug.Log(name);
		
		switch(name){
		case "Exit":
			Application.Quit();
			break;
		case "Rate":
		case "Close":
			exitFps1.SetActive(false);
			GameR.SetGameState(preState);
			break;

		case "Game1":
			U3dCallAndroid.OpenDownload("com.example.othergame");
			break;
		
		case "Game2":

			U3dCallAndroid.OpenDownload("com.example.othergame");
			break;
		}
		
		GameSoundResR.gameSoundRes.ButtonClick();
	}

	public void ShowExit(bool bExit){
		ts.ResetToBeginning();
		ts.PlayForward();

		// The state is saved before it is overwritten, or closing would restore EXIT.
		preState = GameR.gameState;
		GameR.gameState = GameState.EXIT;
		exitFps1.SetActive(true);	
		// Passing false hides Rate and Exit, and passing true shows them again.
		if(bExit){
			rate.SetActive(true);
			exit.SetActive(true);

		}else{
			rate.SetActive(false);
			exit.SetActive(false);
		}

	}
}
