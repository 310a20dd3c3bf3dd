/// <summary>
/// Game modes; GangsterQModeManager saves a win record for Competitive, Sniper, Knife or Elite.
/// </summary>
public enum GameMode {
	LevelMode,
	BreakBomb,
	HostageRescue,
	ZombieMode,
	CompetitiveMode,
	SniperMode,
	KnifeMode,
	EliteMode
}
