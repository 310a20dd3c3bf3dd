/*
 * Drives the main menu. On the first start it hides the menu and shows the loading screen, which
 * later reopens the menu. Later starts go straight to the store's weapon view. While the state is
 * MENU, buttons route to store views, the exit dialog, sharing, rating, ads or a store link, and
 * Escape opens the exit dialog with ads.
 */
using UnityEngine;

public class MenuFps1 : MonoBehaviour {

	
	public static MenuFps1 menuScript=null ;

	public GameObject menuFps1 ;

	/// <summary>
	/// Being static, it keeps its value across scene loads, so only the first Start takes the
	/// loading path.
	/// </summary>
	public static bool bStarted = false;

	// Use this for initialization
	void Start () {
		PlayerRManager.player.blood = 100;
		menuScript = this;

		if(!bStarted){
			ShowMenu(false);
			Loading.loadScript.ShowLoading(true);
		}else{
			StoreFps1.storeScript.ShowWp();
			menuFps1.SetActive(false);
		}

		bStarted = true;
	}
	
	// Update is called once per frame
	void Update () {

		if (Input.GetKeyUp(KeyCode.Escape)) {
			ExitFps1.exitScript.ShowExit(true);
			Ads.ads.showAllAds();
		}
	}

	public void OnClick(){

		if(GameR.gameState!=GameState.MENU)
			return;

		string name = UIButton.current.gameObject.name;
		Debug.Log(name);

		switch(name){
		case "PlayBtn":
			StoreFps1.storeScript.ShowWp();
			ShowMenu(false);
			break;
		case "ShopBtn":
			StoreFps1.storeScript.ShowShop();
			ShowMenu(false);
			break;
		case "SettingBtn":
			StoreFps1.storeScript.ShowSetting();
			ShowMenu(false);
			break;

		case "MoreBtn":

			// When no more-apps content is ready, this falls back to the exit dialog with Rate and
			// Exit hidden.
			if(ChartboostSDK.Chartboost.hasMoreApps(ChartboostSDK.CBLocation.Default)){
				ChartboostSDK.Chartboost.showMoreApps(ChartboostSDK.CBLocation.Default);
			}else{

				ExitFps1.exitScript.ShowExit(false);
			}

			break;
		case "ExitBtn":

			ExitFps1.exitScript.ShowExit(true);
			// Other ad networks are tried only if the Unity ad is not shown.
			if(!UnityAds.unityads.ShowAds())
				Ads.ads.showAllAds();
			break;
		case "ShareBtn":
			U3dCallAndroid.ShareOther();
			break;
		case  "RateBtn":
			U3dCallAndroid.rateGame();
			break;
		case "Game1":
			U3dCallAndroid.OpenDownload("com.example.othergame");
			break;
		
		case "GetFreeCoinsBtn":
			UnityAds.unityads.ShowRewordAds();
			break;
		}
		
		GameSoundResR.gameSoundRes.ButtonClick();
	}

	private void ShowExitDeleay(){
	}

	public void ShowMenu(bool b){
		if(b){
			menuFps1.SetActive(true);
			GameR.gameState = GameState.MENU;
		}else{
			menuFps1.SetActive(false);
		}
	}
}
