/*
 * Holds the HUD's enemy blood slider and head-shot sign. ShowHeadShot shows the sign for one
 * second, and a repeat restarts that second because the pending hide is cancelled first.
 */
using UnityEngine;

public class QDT : MonoBehaviour {

	public static QDT qdt;

	public UISlider enemyBlood;

	public GameObject headShot;

	void Awake () {
		qdt = this;
		headShot.SetActive(false);
	}

	public void showEnemyBlood(float fraction){
		enemyBlood.value = fraction;
	}

	public void ShowHeadShot(){
		headShot.SetActive(true);
		CancelInvoke("HideHeadShot");
		Invoke("HideHeadShot",1.0f);
	}

	private void HideHeadShot(){
		headShot.SetActive(false);
	}
}
