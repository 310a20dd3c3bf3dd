/*
 * Shows the player's coin count in a label at Start and again on each UpdateCommon call.
 */
using UnityEngine;

public class CommonUI : MonoBehaviour {

	public static CommonUI commonUIScript;

	public UILabel coins;

	// Use this for initialization
	void Start () {
		commonUIScript = this;
		UpdateCommon();
	}

	public void UpdateCommon(){
		coins.text = "" + PlayerRManager.player.coins;
	}
}
