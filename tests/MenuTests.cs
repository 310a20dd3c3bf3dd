/*
 * Drives the menu screens through Play.Do, which takes button names, key presses, waits and sent
 * messages. The tests check the game state, which panels are shown, label texts, heard clips and
 * the log. Every test starts a fresh game, and ToMenu also waits past the loading screen. Play.Log
 * returns only what was logged since its last call, so a test calls it once before the steps whose
 * output it checks.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
	/// <summary>
	/// The menu appears between 4.8 s and 5.1 s after start, as the next test shows.
	/// </summary>
	static void ToMenu()
	{
		Play.Start();
		Play.Do("wait 5.1");
	}

	[Fact]
	public void StartShowsLoadingThenTheMenuFiveSecondsLater()
	{
		Play.Start();
		Assert.Equal(GameState.LOADING, GameR.gameState);
		Assert.True(Play.Shown("LoadingPanel"));
		Assert.Contains("Weapon Count:23", Play.Log());
		Play.Do("wait 4.8");
		Assert.Equal(GameState.LOADING, GameR.gameState);
		Play.Do("wait 0.3");
		Assert.Equal(GameState.MENU, GameR.gameState);
		Assert.True(Play.Shown("MenuPanel"));
		Assert.False(Play.Shown("LoadingPanel"));
	}

	/// <summary>
	/// HideLoadingDeleay shortens the wait to about half a second: the game is still loading at 0.4
	/// s and shows the menu by 0.6 s.
	/// </summary>
	[Fact]
	public void HideLoadingDeleayShowsTheMenuHalfASecondLater()
	{
		Play.Start();
		Loading.loadScript.HideLoadingDeleay();
		Play.Do("wait 0.4");
		Assert.Equal(GameState.LOADING, GameR.gameState);
		Play.Do("wait 0.2");
		Assert.Equal(GameState.MENU, GameR.gameState);
		Assert.True(Ads.LoadingAdsShowed);
	}

	[Theory]
	[InlineData("PlayBtn", "WeaponTab")]
	[InlineData("ShopBtn", "ShopTab")]
	[InlineData("SettingBtn", "SettingTab")]
	public void MenuButtonsOpenTheStoreTabsWithAClick(string button, string tab)
	{
		// Each button replaces the menu with its tab, and the button clip is heard exactly once
		// more.
		ToMenu();
		int clicks = Play.Heard("button");
		Play.Do(button);
		Assert.True(Play.Shown(tab));
		Assert.False(Play.Shown("MenuPanel"));
		Assert.False(Play.Shown("LevelPanel"));
		Assert.Equal(clicks + 1, Play.Heard("button"));
	}

	[Fact]
	public void MoreBtnWithoutMoreAppsOpensTheDialogWithoutExitAndRate()
	{
		ToMenu();
		Play.Do("MoreBtn");
		Assert.Equal(GameState.EXIT, GameR.gameState);
		Assert.True(Play.Shown("ExitPanel"));
		Assert.False(Play.Shown("Exit"));
		Assert.False(Play.Shown("Rate"));
	}

	[Fact]
	public void ExitBtnOpensTheDialogAndAsksForAdsAndExitQuits()
	{
		ToMenu();
		// The log is cleared here so the check below sees only what follows ExitBtn.
		Play.Log();
		Play.Do("ExitBtn");
		Assert.True(Play.Shown("Exit"));
		Assert.True(Play.Shown("Rate"));
		Assert.Contains("UnityAds: no ad shown", Play.Log());
		Play.Do("Exit");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void EscapeOpensTheDialogAndCloseRestoresTheStateBefore()
	{
		// The state before Escape was MAP, and Close returns to it rather than to MENU.
		ToMenu();
		Play.Do("PlayBtn", "MapBtn", "key Escape");
		Assert.Equal(GameState.EXIT, GameR.gameState);
		Play.Do("Close");
		Assert.Equal(GameState.MAP, GameR.gameState);
		Assert.False(Play.Shown("ExitPanel"));
	}

	[Fact]
	public void AndroidButtonsReachTheActivity()
	{
		ToMenu();
		Play.Log();
		Play.Do("ShareBtn", "RateBtn", "Game1", "GetFreeCoinsBtn", "ExitBtn", "Game2");
		string log = Play.Log();
		Assert.Contains("currentActivity.ShareOther()", log);
		Assert.Contains("currentActivity.rateGame()", log);
		Assert.Contains("UnityAds: no rewarded ad", log);
		// Game1 and Game2 log the same OpenDownload call, so it is counted twice.
		Assert.Equal(2, log.Split("currentActivity.OpenDownload(com.example.othergame)").Length - 1);
	}

	[Fact]
	public void TapsOutsideTheirScreensStateAreIgnored()
	{
		// Escape during loading does not stop the menu from coming. After that, Close leaves
		// ExitPanel shown, and ShareBtn pressed after MoreBtn never reaches ShareOther.
		Play.Start();
		Play.Do("key Escape", "wait 5.1");
		Assert.Equal(GameState.MENU, GameR.gameState);
		Play.Do("Close");
		Assert.True(Play.Shown("ExitPanel"));
		Play.Do("MoreBtn", "ShareBtn");
		Assert.DoesNotContain("ShareOther", Play.Log());
	}

	[Fact]
	public void MapChoiceSetsTheCurrentMap()
	{
		ToMenu();
		Play.Do("PlayBtn", "MapBtn");
		Assert.Equal(GameState.MAP, GameR.gameState);
		Assert.True(Play.Shown("WeaponTab"));
		Play.Do("Map2");
		Assert.Equal(2, GameR.mapManager.curMapIndex);
		Assert.False(Play.Shown("MapPanel"));
	}

	[Fact]
	public void LevelInfoShowsTheTasksAndLoadsTheMapWithTheSlider()
	{
		// Level 1 of map 2 in the default mode lists 1 bomb and 3 gangsters. CloseBtn in the
		// PROGRESS state does not close the panel, and 0.5 s later map2 is loaded and play begins.
		ToMenu();
		Play.Do("PlayBtn", "MapBtn", "Map2", "NextBtn", "Level1");
		Assert.Equal(GameState.PROGRESS, GameR.gameState);
		Assert.Equal("Defuse Bombs:1", Play.Text("Task"));
		Assert.Equal("Kill Gangsters:3", Play.Text("Task2"));
		float progress = GameObject.Find("Slider").GetComponent<UISlider>().value;
		Assert.True(progress > 0 && progress < 1);
		Play.Do("CloseBtn");
		Assert.True(Play.Shown("LevelInfoPanel"));
		Play.Do("wait 0.5");
		Assert.Equal("map2", Application.loadedLevelName);
		Assert.Equal(GameState.Play, GameR.gameState);
	}

	[Fact]
	public void HostageLevelInfoAndCloseBtnBackToTheLevelPanel()
	{
		ToMenu();
		GameR.modeManager.setCurMode(GameMode.HostageRescue);
		Play.Do("PlayBtn", "NextBtn", "Level1");
		Assert.Equal("Rescue Hostages:1", Play.Text("Task"));
		Assert.Equal("Kill Gangsters:2", Play.Text("Task2"));
		// Level1 leaves the state at PROGRESS, so it is set to LEVELINFO by hand to test the path
		// where CloseBtn goes back to the level panel.
		GameR.SetGameState(GameState.LEVELINFO);
		Play.Do("CloseBtn");
		Assert.False(Play.Shown("LevelInfoPanel"));
		Assert.True(Play.Shown("LevelPanel"));
	}

	[Fact]
	public void BuyTakesTheCoinsOrWhatTheyAllowAndSaysSo()
	{
		// Coins start at 15000. Buy(2, 1000) spends 2000, leaving 13000. Buy(20, 1000) can afford
		// only 13 and spends all 13000. Buy(1, 1000) then buys 0 and shows the not-enough message.
		ToMenu();
		Assert.Equal(2, Shop.Buy(2, 1000));
		Assert.Equal(13000, PlayerRManager.player.coins);
		Assert.Equal("Buy Success, Spend 2000 Coins.", Play.Text("Msg"));
		Assert.Equal("13000", Play.Text("Coins"));
		Assert.Equal(13, Shop.Buy(20, 1000));
		Assert.Equal(0, Shop.Buy(1, 1000));
		Assert.Equal("Not Enough Coins.", Play.Text("Msg"));
		Assert.Equal(0, PlayerRManager.player.coins);
	}

	[Fact]
	public void Buy2TakesTheCoinsSilently()
	{
		// 3 × 100 leaves 14700 and shows no message panel; a price of 0 buys nothing.
		ToMenu();
		Assert.Equal(3, Shop.Buy2(3, 100));
		Assert.Equal("14700", Play.Text("Coins"));
		Assert.False(Play.Shown("MsgPanel"));
		Assert.Equal(0, Shop.Buy2(1, 0));
	}

	[Fact]
	public void AnAdRewardAddsCoinsAndABadAmountIsIgnored()
	{
		// 500 is added to 15000, while a non-numeric amount leaves the coins unchanged.
		ToMenu();
		Play.Do("send Purchase PayItemByAds 500");
		Assert.Equal(15500, PlayerRManager.player.coins);
		Play.Do("send Purchase PayItemByAds lots");
		Assert.Equal(15500, PlayerRManager.player.coins);
	}

	[Fact]
	public void AMessageShowsFadesBackAndHides()
	{
		// The text is up with full alpha at 0.6 s, has faded to 0 by 3.1 s, and a tap on the panel
		// hides it.
		ToMenu();
		ShowMessage.msg.showMsg("hello");
		TweenAlpha alpha = GameObject.Find("MsgPanel").GetComponent<TweenAlpha>();
		Play.Do("wait 0.6");
		Assert.Equal("hello", Play.Text("Msg"));
		Assert.Equal(1f, alpha.value);
		Play.Do("wait 2.5");
		Assert.Equal(0f, alpha.value);
		Play.Do("MsgPanel");
		Assert.False(Play.Shown("MsgPanel"));
	}

	[Fact]
	public void SoundsPlayOnlyWithSoundOnAndAmbienceOnlyInTheMenu()
	{
		ToMenu();
		Assert.True(Play.Heard("surroundings1") + Play.Heard("surroundings2") > 0);
		// The ambience count is taken after 25 s on the map screen. With sound off, none of the
		// plays below add to AudioSource.played. With sound back on, 25 s more outside the menu
		// add no ambience.
		Play.Do("PlayBtn", "MapBtn", "wait 25");
		int ambience = Play.Heard("surroundings1") + Play.Heard("surroundings2");
		GameR.bSound = false;
		int heard = AudioSource.played.Count;
		Play.Do("Map1", "NextBtn");
		GameR.gameSoundRes.PlayUpgrade();
		GameR.gameSoundRes.PlayEquip();
		GamePlayR.gameSoundResPlay.PlayHit();
		Assert.Equal(heard, AudioSource.played.Count);
		GameR.bSound = true;
		Play.Do("wait 25");
		Assert.Equal(ambience, Play.Heard("surroundings1") + Play.Heard("surroundings2"));
	}

	[Fact]
	public void ImmersiveModeFromOs11OnStartAndFocusAndTheAnalyticsEvent()
	{
		Play.Start();
		string log = Play.Log();
		Assert.Contains("currentActivity.runOnUiThread(UnityEngine.AndroidJavaRunnable)\nAndroid getDecorView.setSystemUiVisibility(4102)", log);
		Assert.Contains("Analytics: event StartGame Start SG 1", log);
		Play.Do("send HideAndroidButtons OnApplicationFocus true");
		Assert.Contains("setSystemUiVisibility", Play.Log());
		// With ANDROID_OS_VERSION at 10, the focus message makes no call even after the setting is
		// cleared. So the choice rests on the version read at start, and clearing it restores the
		// default 21 for later tests.
		System.Environment.SetEnvironmentVariable("ANDROID_OS_VERSION", "10");
		Play.Start();
		System.Environment.SetEnvironmentVariable("ANDROID_OS_VERSION", null);
		Play.Do("send HideAndroidButtons OnApplicationFocus true");
		Assert.DoesNotContain("setSystemUiVisibility", Play.Log());
	}
}
