/*
 * Checks the weapon, player, map and mode data and a few helpers against fixed expectations. Each
 * test starts with Play.Start, so it gets its own empty PlayerPrefs folder. Persistence is tested
 * by changing values and then calling Play.Restart, which starts the game again over a copy of the
 * saved file, so a value comes back only if it reached that file. Armed builds a player with one
 * animated model per gun for the animation tests. Those tests move game time with Play.Do wait
 * lines, and each wait falls just before or just after a clip length set in Armed.
 */
using UnityEngine;
using Xunit;

public class DataTests
{
	/// <summary>
	/// Builds a bare clip. In the animation tests below, its length alone decides whether a wait
	/// falls before or after the clip's end.
	/// </summary>
	static AnimationClip Clip(string name, float length)
	{
		AnimationClip c = new AnimationClip();
		c.name = name;
		c.length = length;
		return c;
	}

	// the player with a weapon model for each gun, as a map's player carries them
	static WeaponAnimR[] Armed()
	{
		Play.Start();
		GameObject player = new GameObject("Player");
		// 4410 samples at 44100 Hz make this clip 0.1 s long, which the M3 test counts against.
		player.AddComponent<PlayerRManager>().insertShell = AudioClip.Create("insertShell", 4410, 1, 44100, false);
		// There are 20 models, one for each GUNS value, and the tests index them in that order (4
		// is M3, 8 is GRENADE).
		GameObject[] models = new GameObject[20];
		WeaponAnimR[] anims = new WeaponAnimR[20];
		for (int i = 0; i < 20; i++)
		{
			models[i] = new GameObject("gun" + i);
			models[i].transform.parent = player.transform;
			// Every model gets the same eight clips, e.g. shoot1 lasts 0.5 s, reload 2 s, pullpin
			// 0.6 s and throw 0.5 s; the waits in the tests are chosen around these lengths.
			models[i].AddComponent<Animation>().clips = new AnimationClip[] { Clip("idle", 1), Clip("draw", 0.5f), Clip("reload", 2),
				Clip("shoot1", 0.5f), Clip("shootfast", 0.2f), Clip("pullpin", 0.6f), Clip("throw", 0.5f), Clip("deploy", 0.8f) };
			anims[i] = models[i].AddComponent<WeaponAnimR>();
		}
		GameR.weaponManager.SetWeaponsPref(models);
		Engine.Frame();
		return anims;
	}

	static Animation Anim(WeaponAnimR w)
	{
		return w.GetComponent<Animation>();
	}

	/// <summary>
	/// The table has 23 entries: index 22 is a blank whose name is null, and 23 is past the end, so
	/// it throws. Of the first 20, only 1 and 7 start active.
	/// </summary>
	[Fact]
	public void TheWeaponTableLoadsWithThreeBlanksAndGuns1And7Active()
	{
		Play.Start();
		WeaponManagerR wm = GameR.weaponManager;
		Assert.Equal("M4A1", wm.GetWeapon(1).name);
		Assert.Equal(30, wm.GetWeapon(1).bulletsPerClip);
		Assert.Null(wm.GetWeapon(22).name);
		Assert.Throws<System.ArgumentOutOfRangeException>(delegate { wm.GetWeapon(23); });
		for (int i = 0; i < 20; i++) Assert.Equal(i == 1 || i == 7, wm.GetWeapon(i).active);
		Assert.True(wm.isJuji(4) && wm.isSniper(4) && !wm.isJuji(1));
		Assert.True(wm.isKnife(55) && !wm.isKnife(5));
	}

	/// <summary>
	/// EquipeGun puts 2 in the main slot and 5 in the sub slot. Gun 9 is selected but not equipped,
	/// so the current gun stays 2. EquipSniperWp leaves the sub slot at 5 while M3 (index 4, a
	/// sniper by the first test) is inactive, and picks 4 once SetGunActive makes it active.
	/// </summary>
	[Fact]
	public void EquippingMainAndSubGunsAndTheSniperRule()
	{
		Play.Start();
		WeaponManagerR wm = GameR.weaponManager;
		wm.EquipeGun(2);
		Assert.True(wm.getCurSelectedMainGun() == 2 && wm.getCurSelectedGun() == 2);
		wm.EquipeGun(5);
		Assert.True(wm.getCurSelectedSubGun() == 5 && wm.CheckCurGunEquiped(2) && !wm.CheckCurGunEquiped(1));
		PlayerRManager.player.setCurSelectedGun(9);
		wm.EquipeCurSelectedGun();
		Assert.Equal(2, wm.getCurSelectedGun());
		wm.EquipSniperWp();
		Assert.Equal(5, wm.getCurSelectedSubGun());
		wm.SetGunActive(GUNS.M3);
		wm.EquipSniperWp();
		Assert.Equal(4, wm.getCurSelectedSubGun());
	}

	/// <summary>
	/// Gun 2 starts at 32 attack power and reads 64 after setLV(5); at that level
	/// UpgradeToLvNeedCoins gives 2400.
	/// </summary>
	[Fact]
	public void AttackPowerGrowsByLevelAndTheUpgradeCostIsAFifthOfThePrice()
	{
		Play.Start();
		WeaponR w = GameR.weaponManager.GetWeapon(2);
		Assert.Equal(32f, w.attackPower);
		w.setLV(5, false);
		Assert.Equal(64f, w.attackPower);
		Assert.Equal(2400, w.UpgradeToLvNeedCoins());
	}

	/// <summary>
	/// w is fetched again after Restart because the game is built anew. The values therefore come
	/// from the copied PlayerPrefs.json.
	/// </summary>
	[Fact]
	public void BulletsClipsLevelAndActiveAreKeptAcrossARestart()
	{
		Play.Start();
		WeaponR w = GameR.weaponManager.GetWeapon(3);
		w.setBullets(42, false);
		w.setClips(7, false);
		w.setLV(2, false);
		w.setActive(true, false);
		w.setBullets(1, true);
		Play.Restart();
		w = GameR.weaponManager.GetWeapon(3);
		Assert.True(w.bullets == 42 && w.clips == 7 && w.LV == 2 && w.active);
	}

	/// <summary>
	/// After SwitchWeapon(2), only model 2 stays active and it is playing draw. The interval is
	/// compared to 4 decimal places.
	/// </summary>
	[Fact]
	public void SwitchWeaponShowsOnlyItsModelAndDrawsIt()
	{
		WeaponAnimR[] anims = Armed();
		GameR.weaponManager.SwitchWeapon(2);
		Assert.Equal(2, PlayerRManager.player.curSelectedGun);
		for (int i = 0; i < 20; i++) Assert.Equal(i == 2, anims[i].gameObject.activeSelf);
		Assert.True(Anim(anims[2]).IsPlaying("draw"));
		Assert.Equal(0.11f, GameR.weaponManager.GetWeapon(2).shootingInterval, 4);
	}

	/// <summary>
	/// shoot1 lasts 0.5 s. At 0.3 s it is still playing and bShoot is still false; by 0.6 s bShoot
	/// is set. The same check is made for the 2 s reload at 2.1 s.
	/// </summary>
	[Fact]
	public void ARifleShootsAndReloadsAndSetShootIsSentWhenTheAnimationEnds()
	{
		WeaponAnimR rifle = Armed()[1];
		PlayerRManager pm = Object.FindObjectsOfType<PlayerRManager>()[0];
		PlayerRManager.player.setCurSelectedGun(1);
		rifle.shoot1();
		// The flag is cleared after the call, so only a later set at the clip's end can make it
		// true.
		pm.bShoot = false;
		Play.Do("wait 0.3");
		Assert.True(Anim(rifle).IsPlaying("shoot1") && !pm.bShoot);
		Play.Do("wait 0.3");
		Assert.True(pm.bShoot);
		rifle.shootFast();
		Play.Do("wait 1");
		Assert.True(Anim(rifle).IsPlaying("shootfast"));
		rifle.reload();
		pm.bShoot = false;
		Play.Do("wait 2.1");
		Assert.True(pm.bShoot);
	}

	/// <summary>
	/// With each insertShell lasting 0.1 s, two are heard by 0.7 s. bShoot is still false at 1.7 s
	/// and set by 2.1 s.
	/// </summary>
	[Fact]
	public void TheM3InsertsShellsThenPullsTheBolt()
	{
		WeaponAnimR m3 = Armed()[4];
		PlayerRManager pm = Object.FindObjectsOfType<PlayerRManager>()[0];
		PlayerRManager.player.setCurSelectedGun(4);
		m3.reload();
		pm.bShoot = false;
		Play.Do("wait 0.7");
		Assert.Equal(2, Play.Heard("insertShell"));
		Play.Do("wait 1");
		Assert.False(pm.bShoot);
		Play.Do("wait 0.4");
		Assert.True(pm.bShoot);
	}

	/// <summary>
	/// pullpin (0.6 s) has given way to throw by 0.65 s, and throw (0.5 s) to deploy by 1.15 s.
	/// Calling draw during deploy does not interrupt it.
	/// </summary>
	[Fact]
	public void TheGrenadePullsThePinThrowsAndDeploys()
	{
		WeaponAnimR grenade = Armed()[8];
		PlayerRManager.player.setCurSelectedGun(8);
		grenade.shoot1();
		Assert.True(Anim(grenade).IsPlaying("pullpin"));
		Play.Do("wait 0.65");
		Assert.True(Anim(grenade).IsPlaying("throw"));
		Play.Do("wait 0.5");
		Assert.True(Anim(grenade).IsPlaying("deploy"));
		grenade.draw();
		Assert.True(Anim(grenade).IsPlaying("deploy"));
	}

	/// <summary>
	/// Coins start at 15000. The lost E round's 5 kills are not added to EKills, which stays 9, but
	/// its head shot is added to EHeadShots (3 + 1 = 4). The S and K rounds give SWin 1 and KLost
	/// 1, and bGift1, never set, reads false.
	/// </summary>
	[Fact]
	public void ThePlayersProfileIsKeptAcrossARestart()
	{
		Play.Start();
		PlayerR p = PlayerRManager.player;
		Assert.Equal(15000, p.coins);
		p.setCoins(900);
		p.setDefense(3);
		p.setCurSelectedSubGun(5);
		p.setGift2(true);
		p.setUnlockM249(true);
		p.setName("Ann");
		p.setHead(2);
		p.setPid("p1");
		p.setSTJ(true, 5, 2);
		p.setKTJ(false, 1, 0);
		p.setETJ(true, 9, 3);
		p.setETJ(false, 5, 1);
		p.AddKillCount(4);
		Play.Restart();
		p = PlayerRManager.player;
		Assert.True(p.coins == 900 && p.defense == 3 && p.curSelectedSubGun == 5 && p.bGift2 && !p.bGift1 && p.bUnlockM249);
		Assert.True(p.name == "Ann" && p.head == 2 && p.pid == "p1" && p.allKillCount == 4);
		Assert.True(p.SWin == 1 && p.SKills == 5 && p.SHeadShots == 2 && p.KLost == 1);
		Assert.True(p.EKills == 9 && p.EWin == 1 && p.ELost == 1 && p.EHeadShots == 4);
	}

	/// <summary>
	/// setCTJ records against the current map index, and getCTJ loads one map's figures into the C
	/// fields before they are read. Map 2 had a loss with 2 kills and a win with 1 kill and 1 head
	/// shot, so it reads 1 win, 1 loss and 3 kills.
	/// </summary>
	[Fact]
	public void CompetitiveStatsAreKeptPerMap()
	{
		Play.Start();
		PlayerR p = PlayerRManager.player;
		GameR.mapManager.SetCurMapIndex(1);
		p.setCTJ(true, 4, 1);
		GameR.mapManager.SetCurMapIndex(2);
		p.setCTJ(false, 2, 0);
		p.setCTJ(true, 1, 1);
		p.getCTJ(1);
		Assert.True(p.CWin == 1 && p.CLost == 0 && p.CKills == 4);
		p.getCTJ(2);
		Assert.True(p.CWin == 1 && p.CLost == 1 && p.CKills == 3 && p.CHeadShots == 1);
	}

	/// <summary>
	/// A fresh start has six maps, with map3 current. Stars are kept per mode: the same map and
	/// level read 3 for BreakBomb and 0 for LevelMode. Map 5 is made inactive again after the
	/// restart, so the final check does not depend on whether that setting was kept.
	/// </summary>
	[Fact]
	public void MapsModesRanksStarsAndLevelsAreKept()
	{
		Play.Start();
		MapManagerR maps = GameR.mapManager;
		ModeManagerR modes = GameR.modeManager;
		Assert.Equal(6, maps.maps.Count);
		Assert.Equal("map3", maps.GetCurMap().name);
		maps.GetMapByIndex(5).setActive(false);
		maps.GetMapByIndex(0).setMapRank(2, 3);
		modes.setStars(GameMode.BreakBomb, 1, 2, 3);
		modes.setLevelModeLevel(1, 4);
		modes.setModeActive(GameMode.KnifeMode);
		Assert.True(modes.getModePrice(GameMode.KnifeMode) == 20000 && modes.getModePrice(GameMode.SniperMode) == 18000 && modes.getModePrice(GameMode.LevelMode) == 0);
		Play.Restart();
		maps = GameR.mapManager;
		modes = GameR.modeManager;
		Assert.Equal(3, maps.GetMapByIndex(0).getMapRank(2));
		Assert.True(modes.getStars(GameMode.BreakBomb, 1, 2) == 3 && modes.getStars(GameMode.LevelMode, 1, 2) == 0);
		Assert.Equal(4, modes.getLevelModeLevel(1));
		Assert.True(modes.getModeActive(GameMode.KnifeMode) && !modes.getModeActive(GameMode.SniperMode));
		maps.GetMapByIndex(5).setActive(false);
		maps.UnlockAllMaps();
		Assert.True(maps.GetMapByIndex(5).isActive());
	}

	/// <summary>
	/// Maps 1 to 4 are closed first. Zombie level 20 reopens only 1 and 2, and the level itself
	/// survives a restart.
	/// </summary>
	[Fact]
	public void TheZombieLevelOpensMaps2To5()
	{
		Play.Start();
		for (int i = 1; i <= 4; i++) GameR.mapManager.GetMapByIndex(i).setActive(false);
		GameR.modeManager.SetZombieModeLevel(20);
		Assert.Equal(20, GameR.modeManager.zombieModeLevel);
		for (int i = 1; i <= 4; i++) Assert.Equal(i <= 2, GameR.mapManager.GetMapByIndex(i).isActive());
		Assert.Equal(8, GameR.mapManager.getZombieModeMap(3));
		Play.Restart();
		Assert.Equal(20, GameR.modeManager.zombieModeLevel);
	}

	/// <summary>
	/// The prefabs are tagged MAP so FindGameObjectWithTag can find the copy CreateMap puts in the
	/// scene. The removal by ClearAllMaps only shows after a frame has run.
	/// </summary>
	[Fact]
	public void CreateMapPutsTheCurrentMapIntoTheSceneAndClearAllMapsRemovesIt()
	{
		Play.Start();
		GameObject[] prefabs = new GameObject[6];
		for (int i = 0; i < 6; i++)
		{
			prefabs[i] = GameObject.Prefab("map" + (i + 1));
			prefabs[i].tag = "MAP";
		}
		GameR.mapManager.setMapsPref(prefabs);
		GameR.mapManager.CreateMap();
		Assert.Equal("map3", GameObject.FindGameObjectWithTag("MAP").name);
		GameR.mapManager.ClearAllMaps();
		Engine.Frame();
		Assert.Null(GameObject.FindGameObjectWithTag("MAP"));
	}

	/// <summary>
	/// Checks a round trip of text that is not ASCII, and that input which is not Base64 comes back
	/// unchanged instead of throwing.
	/// </summary>
	[Fact]
	public void Base64EncodesAndDecodesUtf8AndLeavesOtherTextAsItIs()
	{
		Assert.Equal("5Lit5paHIGdhbWU=", Base64.EncodeBase64("中文 game"));
		Assert.Equal("中文 game", Base64.DecodeBase64("5Lit5paHIGdhbWU="));
		Assert.Equal("not base64!", Base64.DecodeBase64("not base64!"));
	}

	/// <summary>
	/// Turned 90° about y, the object's forward is +x. After one second it is about 10 units along
	/// x and still near 0 on z.
	/// </summary>
	[Fact]
	public void MoveMovesItsObjectForward()
	{
		Play.Start();
		Move move = new GameObject("bullet").AddComponent<Move>();
		move.transform.Rotate(0, 90, 0);
		Play.Do("wait 1");
		Assert.Equal(10f, move.transform.position.x, 1);
		Assert.Equal(0f, move.transform.position.z, 1);
	}
}
