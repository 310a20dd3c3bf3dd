/*
 * Awake hides the store screen. Each Show method opens it with only the chosen tab visible (0
 * weapons, 1 shop, 2 settings) and the level panel closed. ShowLevel then opens or closes that
 * panel alone. An index outside the tabs hides all tabs.
 */
using UnityEngine;

public class StoreFps1 : MonoBehaviour {

	public static StoreFps1 storeScript;

	public GameObject storeFps1;

	public GameObject[] tabs;

	public GameObject levelPanel;

	// Use this for initialization
	void Awake () {
		storeScript = this;
		storeFps1.SetActive(false);
	}

	public void ShowStoreOnly(){
		storeFps1.SetActive(true);
		for(int i=0;i<tabs.Length;i++)
			tabs[i].SetActive(false);
		levelPanel.SetActive(false);
	}

	public void ShowSelectedTab(int index){
		for(int i=0;i<tabs.Length;i++)
			tabs[i].SetActive(i==index);
	}

	public void ShowWp(){
		ShowStoreOnly();
		ShowSelectedTab(0);
	}

	public void ShowShop(){
		ShowStoreOnly();
		ShowSelectedTab(1);
	}

	public void ShowSetting(){
		ShowStoreOnly();
		ShowSelectedTab(2);
	}

	public void ShowLevel(bool bShow){
		levelPanel.SetActive(bShow);
	}
}
