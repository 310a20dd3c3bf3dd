/*
 * Plays rounds of each game mode. ToMap starts a fresh game in a given mode, walks from the menu
 * into level 1 and returns the gangsters in the scene. Tests then shoot through Play.Do, move the
 * player, or step frames with Engine.Frame. They check kills, the game state, each gangster's
 * RoleState and the sounds heard. A won round ends in GAMEOVER with bGameOver false, a lost one
 * with it true.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class RoundTests
{
	static Terrorist2[] ToMap(GameMode mode)
	{
		Play.Start();
		GameR.modeManager.setCurMode(mode);
		// The 5.1 s wait lets the loading screen give way to the menu, and the final 0.5 s lets
		// the level load.
		Play.Do("wait 5.1", "PlayBtn", "NextBtn", "Level1", "wait 0.5");
		Assert.Equal(GameState.Play, GameR.gameState);
		return Object.FindObjectsOfType<Terrorist2>();
	}

	static int Zombies()
	{
		// Zombies are counted by object name because they are not Terrorist2.
		return System.Array.FindAll(Object.FindObjectsOfType<Transform>(), delegate (Transform t) { return t.name == "Zombie"; }).Length;
	}

	[Fact]
	public void ALevelRoundIsWonWhenItsGangstersAreAllDead()
	{
		Assert.Equal(3, ToMap(GameMode.LevelMode).Length);
		// Two head shots kill a gangster (see the head-damage test), so six head shots kill all
		// three. The map's level then moves to 2, and a restart keeps it.
		for (int i = 0; i < 6; i++) Play.Do("shoot head");
		Assert.Equal(3, LevelModeManager.killedCount);
		Assert.Equal(3, LevelModeManager.headshots);
		Assert.Equal(GameState.GAMEOVER, GameR.gameState);
		Assert.False(GameR.gameManager.bGameOver);
		// curMapIndex is one above the index that getLevelModeLevel takes.
		int mapIndex = GameR.mapManager.curMapIndex - 1;
		Assert.Equal(2, GameR.modeManager.getLevelModeLevel(mapIndex));
		Assert.True(Play.Heard("nice") == 3 && Play.Heard("gDie") == 3);
		Play.Restart();
		Assert.Equal(2, GameR.modeManager.getLevelModeLevel(mapIndex));
	}

	[Fact]
	public void ARoundIsLostWhenThePlayersBloodIsGone()
	{
		Terrorist2[] gangsters = ToMap(GameMode.BreakBomb);
		// With no shooting, 60 s is enough for the gangsters to bring the player's blood to 0,
		// after which they all walk at random.
		Play.Do("wait 60");
		Assert.Equal(GameState.GAMEOVER, GameR.gameState);
		Assert.True(GameR.gameManager.bGameOver);
		Assert.Equal(0, PlayerRManager.player.blood);
		Assert.All(gangsters, delegate (Terrorist2 g) { Assert.Equal(RoleState.RandomWalk, g.roleState); });
	}

	[Fact]
	public void TheHeadTakesTwiceTheDamageAndTheHudShowsIt()
	{
		ToMap(GameMode.LevelMode);
		// The slider shows blood as a fraction. A body shot takes 0.3 (1 to 0.7) and a head shot
		// 0.6 (0.7 to 0.1), so the next head shot kills. Only that killing shot shows HeadShot,
		// for about a second.
		Play.Do("shoot");
		Assert.Equal(0.7f, GameObject.Find("EnemyBlood").GetComponent<UISlider>().value, 3);
		Play.Do("shoot head");
		Assert.Equal(0.1f, GameObject.Find("EnemyBlood").GetComponent<UISlider>().value, 3);
		Assert.False(Play.Shown("HeadShot"));
		Play.Do("shoot head");
		Assert.True(Play.Shown("HeadShot"));
		Play.Do("wait 1.1");
		Assert.False(Play.Shown("HeadShot"));
		Assert.Equal(2, Play.Heard("hit"));
	}

	[Fact]
	public void ADeadGangsterIsNotKilledAgain()
	{
		Terrorist2 g = ToMap(GameMode.HostageRescue)[0];
		// Two hits kill the gangster. A third hit on the dead gangster must neither count a second
		// kill nor throw; RequireReceiver makes Unity log an error if nothing handles HitRole.
		g.SendMessage("HitRole", true, SendMessageOptions.RequireReceiver);
		g.SendMessage("HitRole", true, SendMessageOptions.RequireReceiver);
		Assert.Equal(RoleState.Die, g.roleState);
		g.SendMessage("HitRole", true, SendMessageOptions.RequireReceiver);
		Play.Do("wait 1");
		Assert.Equal(1, HostageRescueModeManager.killedCount);
		Assert.Equal("GangstersDeath", g.tag);
		Assert.DoesNotContain("Exception", Play.Log());
	}

	[Theory]
	[InlineData(GameMode.LevelMode, 3, 0)]
	[InlineData(GameMode.BreakBomb, 3, 0)]
	[InlineData(GameMode.HostageRescue, 2, 0)]
	[InlineData(GameMode.CompetitiveMode, 4, 0)]
	[InlineData(GameMode.ZombieMode, 0, 5)]
	[InlineData(GameMode.EliteMode, 4, 2)]
	public void EachModeSpawnsItsCount(GameMode mode, int gangsters, int zombies)
	{
		// Counts the gangsters and zombies that each mode spawns on level 1.
		Assert.Equal(gangsters, ToMap(mode).Length);
		Assert.Equal(zombies, Zombies());
	}

	[Theory]
	[InlineData(GameMode.CompetitiveMode)]
	[InlineData(GameMode.SniperMode)]
	[InlineData(GameMode.KnifeMode)]
	public void AQModeWinRecordsThePlayersStats(GameMode mode)
	{
		ToMap(mode);
		// Eight head shots kill four gangsters. The wins array relies on SniperMode and KnifeMode
		// following CompetitiveMode in GameMode, so SniperMode gives index 1, which is SWin.
		for (int i = 0; i < 8; i++) Play.Do("shoot head");
		Assert.Equal(GameState.GAMEOVER, GameR.gameState);
		PlayerR p = PlayerRManager.player;
		p.getCTJ(GameR.mapManager.curMapIndex);
		int[] wins = { p.CWin, p.SWin, p.KWin };
		Assert.Equal(1, wins[(int)mode - (int)GameMode.CompetitiveMode]);
		Assert.Equal(4, mode == GameMode.SniperMode ? p.SHeadShots : mode == GameMode.KnifeMode ? p.KKills : p.CKills);
	}

	[Fact]
	public void AGangsterFindsFightsShootsAndReloadsAfter30Shots()
	{
		Terrorist2 g = ToMap(GameMode.LevelMode)[0];
		List<RoleState> states = new List<RoleState>();
		// Runs up to 600 frames and stops early if the round ends. states keeps each change of the
		// gangster's state, so a Reload must sit between two Fighting spells.
		for (int i = 0; i < 600 && GameR.gameState == GameState.Play; i++)
		{
			Engine.Frame();
			if (states.Count == 0 || states[states.Count - 1] != g.roleState) states.Add(g.roleState);
		}
		Assert.Equal(RoleState.FindingPlayer, states[0]);
		int reload = states.IndexOf(RoleState.Reload);
		Assert.True(reload > 0 && states[reload - 1] == RoleState.Fighting && states[reload + 1] == RoleState.Fighting);
		Assert.True(Play.Heard("ak47Shoot") >= 30 && Play.Heard("ak47Clip") > 0);
		Assert.True(PlayerRManager.player.blood < 100);
	}

	[Fact]
	public void AnIdleGangsterHidesAndFightsThePlayerInFrontOfIt()
	{
		ToMap(GameMode.ZombieMode);
		// ZombieMode spawns no gangsters, so the one made here is alone. Idle at z 30, it hides
		// within a second, and it fights within 0.1 s once the player stands 3 units in front of
		// it at z 33.
		GameObject prefab = Scenes.Gangster<TerroristForLevel>(GType.GTM4, RoleState.Idle);
		Terrorist2 g = ((GameObject)Object.Instantiate(prefab, new Vector3(0, 0, 30), Quaternion.identity)).GetComponent<Terrorist2>();
		Play.Do("wait 1");
		Assert.Equal(RoleState.Hide, g.roleState);
		GameObject.FindGameObjectWithTag("Player").transform.position = new Vector3(0, 0, 33);
		Play.Do("wait 0.1");
		Assert.Equal(RoleState.Fighting, g.roleState);
		Play.Do("wait 3");
		Assert.True(Play.Heard("m4a1Shoot1") + Play.Heard("m4a1Shoot2") > 0);
	}

	[Fact]
	public void HostageGuardsSeekAndNurseHostagesAndFightThePlayerInSight()
	{
		Terrorist2[] guards = ToMap(GameMode.HostageRescue);
		Assert.IsType<TerroristForResuedHostage>(guards[0]);
		Assert.IsType<TerroristForResuedHostage2>(guards[1]);
		// The guards seek hostages and are nursing them by 40 s; the first then fights a player
		// placed 3 units to its side.
		Assert.All(guards, delegate (Terrorist2 g) { Assert.Equal(RoleState.SeekHostage, g.roleState); });
		Play.Do("wait 40");
		Assert.All(guards, delegate (Terrorist2 g) { Assert.Equal(RoleState.NurseHostage, g.roleState); });
		GameObject.FindGameObjectWithTag("Player").transform.position = guards[0].transform.position + new Vector3(3, 0, 0);
		Play.Do("wait 0.1");
		Assert.Equal(RoleState.Fighting, guards[0].roleState);
		// a guard that crouches to shoot stands its time, then chooses again
		foreach (Terrorist2 g in guards) g.attackTimeInterval = 1000;
		foreach (Terrorist2 g in guards)
		{
			GameObject.FindGameObjectWithTag("Player").transform.position = g.transform.position + new Vector3(3, 0, 0);
			Play.Do("wait 0.1");
			// Forces the crouch-shoot choice, then counts frames until it changes. It must hold
			// for at least 108 frames and change before 220, with the guard still fighting.
			g.tAnimIndex.fStandRunWalkOrCrouchShoot = 1;
			int frames = 0;
			while (frames < 220 && g.tAnimIndex.fStandRunWalkOrCrouchShoot == 1) { Engine.Frame(); frames++; }
			Assert.True(frames >= 108 && frames < 220 && g.roleState == RoleState.Fighting);
		}
	}
}
