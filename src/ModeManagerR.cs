/*
 * Tracks the selected game mode, which buyable modes are unlocked, and per-map progress and star
 * ratings, saving all of it in PreviewLabs PlayerPrefs. Most keys join a prefix with a mode name
 * or with a map name from GameR.mapManager, so GameR.mapManager must exist before any per-map
 * method is used. The constructor restores the unlocked flags and the global zombie-mode level and
 * starts in LevelMode. Raising the zombie-mode level also unlocks maps. CreateModeRoles hands the
 * spawning of enemies to the manager for the current mode.
 */
using UnityEngine;
using PreviewLabs;
using PlayerPrefs = PreviewLabs.PlayerPrefs;

public class ModeManagerR
{
    public const string ModeActive = "mode.active";
    public const string ZombieModeLevel = "ZombieModeLevel";
    public const string ZombieModeStars = "ZombieModeStars";
    public const string BombBreakModeLevel = "BombBreakModeLevel";
    public const string HostageRescueModeLevel = "HostageRescueModeLevel";
    public const string LevelModeLevel = "LevelModeLevel";
    public const string BombBreakModeStars = "BombBreakModeStars";
    public const string HostageRescueModeStars = "HostageRescueModeStars";
    public const string LevelModeStars = "LevelModeStars";

    private bool sniperModeActive;
    private bool knifeModeActive;
    public GameMode curMode = GameMode.LevelMode;
    private int zombieModeLeveltmp = 1;
    /// <summary>
    /// The backing field stores the assigned value shifted by a fixed constant, and the getter adds
    /// it back, so a read returns the last value assigned. Code should go through the property, not
    /// the field.
    /// </summary>
    public int zombieModeLevel
    {
        get { return this.zombieModeLeveltmp + 8943; }
        set { this.zombieModeLeveltmp = value - 8943; }
    }
    public int bombBreakModeLevel = 1;

    public ModeManagerR()
    {
        this.initMode();
    }

    public void setCurMode(GameMode gm)
    {
        this.curMode = gm;
    }

    public GameMode getCurMode()
    {
        return this.curMode;
    }

    /// <summary>
    /// Only the knife and sniper modes have a price; every other mode returns 0.
    /// </summary>
    public int getModePrice(GameMode gm)
    {
        switch (gm)
        {
            case GameMode.KnifeMode:
                return 20000;
            case GameMode.SniperMode:
                return 18000;
            default:
                return 0;
        }
    }

    /// <summary>
    /// Only the knife and sniper modes have an unlock flag. Any other mode reports false, even
    /// after setModeActive has saved true for it.
    /// </summary>
    public bool getModeActive(GameMode gm)
    {
        switch (gm)
        {
            case GameMode.KnifeMode:
                return this.knifeModeActive;
            case GameMode.SniperMode:
                return this.sniperModeActive;
            default:
                return false;
        }
    }

    public void setModeActive(GameMode gm)
    {
        switch (gm)
        {
            case GameMode.KnifeMode:
                this.knifeModeActive = true;
                break;
            case GameMode.SniperMode:
                this.sniperModeActive = true;
                break;
        }
        // Saves true even for modes without a flag. The key appends the enum name, for example
        // "mode.activeKnifeMode".
        PlayerPrefs.SetBool(ModeActive + gm, true);
        PlayerPrefs.Flush();
    }

    public void SetZombieModeLevel(int zml)
    {
        this.zombieModeLevel = zml;
        // The raw level is saved under the global key that initMode reads back.
        PlayerPrefs.SetInt(ZombieModeLevel, zml);
        PlayerPrefs.Flush();
        // The thresholds are cumulative, so a jump from level 5 straight to 25 unlocks the maps at
        // positions 1 and 2 in one call. Maps that are already active are skipped, and nothing
        // here locks a map again.
        if (this.zombieModeLevel >= 10)
        {
            MapR mapByIndex = GameR.mapManager.GetMapByIndex(1);
            if (!mapByIndex.active)
            {
                mapByIndex.setActive(true);
            }
        }
        if (this.zombieModeLevel >= 20)
        {
            MapR mapByIndex = GameR.mapManager.GetMapByIndex(2);
            if (!mapByIndex.active)
            {
                mapByIndex.setActive(true);
            }
        }
        if (this.zombieModeLevel >= 30)
        {
            MapR mapByIndex = GameR.mapManager.GetMapByIndex(3);
            if (!mapByIndex.active)
            {
                mapByIndex.setActive(true);
            }
        }
        if (this.zombieModeLevel >= 40)
        {
            MapR mapByIndex = GameR.mapManager.GetMapByIndex(4);
            if (!mapByIndex.active)
            {
                mapByIndex.setActive(true);
            }
        }
    }

    public void setStars(GameMode gameMode, int mapIndex, int level, int stars)
    {
        // For example, LevelMode, map position 1 (named map2) and level 3 give the key
        // "LevelModeStarsmap23". Modes not listed save nothing.
        switch (gameMode) {
            case GameMode.BreakBomb:
                PlayerPrefs.SetInt(BombBreakModeStars + GameR.mapManager.GetMapByIndex(mapIndex).name + level, stars);
                PlayerPrefs.Flush();
                break;
            case GameMode.HostageRescue:
                PlayerPrefs.SetInt(HostageRescueModeStars + GameR.mapManager.GetMapByIndex(mapIndex).name + level, stars);
                PlayerPrefs.Flush();
                break;
            case GameMode.ZombieMode:
                PlayerPrefs.SetInt(ZombieModeStars + GameR.mapManager.GetMapByIndex(mapIndex).name + level, stars);
                PlayerPrefs.Flush();
                break;
            case GameMode.LevelMode:
                PlayerPrefs.SetInt(LevelModeStars + GameR.mapManager.GetMapByIndex(mapIndex).name + level, stars);
                PlayerPrefs.Flush();
                break;
        }
    }

    public int getStars(GameMode gameMode, int mapIndex, int level)
    {
        // Reads the same keys that setStars writes. Returns 0 for unsaved levels and for unlisted
        // modes.
        switch (gameMode) {
            case GameMode.BreakBomb:
                return PlayerPrefs.GetInt(BombBreakModeStars + GameR.mapManager.GetMapByIndex(mapIndex).name + level, 0);
            case GameMode.HostageRescue:
                return PlayerPrefs.GetInt(HostageRescueModeStars + GameR.mapManager.GetMapByIndex(mapIndex).name + level, 0);
            case GameMode.ZombieMode:
                return PlayerPrefs.GetInt(ZombieModeStars + GameR.mapManager.GetMapByIndex(mapIndex).name + level, 0);
            case GameMode.LevelMode:
                return PlayerPrefs.GetInt(LevelModeStars + GameR.mapManager.GetMapByIndex(mapIndex).name + level, 0);
            default:
                return 0;
        }
    }

    public void initMode()
    {
        // Mode names are appended to ModeActive the same way as in setModeActive. A missing saved
        // level defaults to 1.
        this.knifeModeActive = PlayerPrefs.GetBool(ModeActive + GameMode.KnifeMode, false);
        this.sniperModeActive = PlayerPrefs.GetBool(ModeActive + GameMode.SniperMode, false);
        this.zombieModeLevel = PlayerPrefs.GetInt(ZombieModeLevel, 1);
        this.curMode = GameMode.LevelMode;
    }

    /// <summary>
    /// Per-map progress keys join the prefix and the map name and default to 1. The setters write
    /// them without calling Flush in this class.
    /// </summary>
    public int getBombBreakModeLevel(int mapindex)
    {
        return PlayerPrefs.GetInt(BombBreakModeLevel + GameR.mapManager.GetMapByIndex(mapindex).name, 1);
    }
    public void setBombBreakModeLevel(int mapindex, int level)
    {
        PlayerPrefs.SetInt(BombBreakModeLevel + GameR.mapManager.GetMapByIndex(mapindex).name, level);
    }

    public int getHostageRescueModeLevel(int mapindex)
    {
        return PlayerPrefs.GetInt(HostageRescueModeLevel + GameR.mapManager.GetMapByIndex(mapindex).name, 1);
    }
    public void setHostageRescueModeLevel(int mapindex, int level)
    {
        PlayerPrefs.SetInt(HostageRescueModeLevel + GameR.mapManager.GetMapByIndex(mapindex).name, level);
    }

    public int getLevelModeLevel(int mapindex)
    {
        return PlayerPrefs.GetInt(LevelModeLevel + GameR.mapManager.GetMapByIndex(mapindex).name, 1);
    }
    public void setLevelModeLevel(int mapindex, int level)
    {
        PlayerPrefs.SetInt(LevelModeLevel + GameR.mapManager.GetMapByIndex(mapindex).name, level);
    }

    /// <summary>
    /// Uses the per-map key, ZombieModeLevel plus the map name, which is separate from the global
    /// key that SetZombieModeLevel writes. The two setters differ only in the case of their first
    /// letter.
    /// </summary>
    public int getZombieModeLevel(int mapindex)
    {
        return PlayerPrefs.GetInt(ZombieModeLevel + GameR.mapManager.GetMapByIndex(mapindex).name, 1);
    }
    public void setZombieModeLevel(int mapindex, int level)
    {
        PlayerPrefs.SetInt(ZombieModeLevel + GameR.mapManager.GetMapByIndex(mapindex).name, level);
    }

    public void CreateModeRoles()
    {
        // ZombieMode and CompetitiveMode return where the other cases break, and both simply end
        // the method. Modes not listed spawn nothing.
        switch (this.curMode)
        {
            case GameMode.ZombieMode:
                ZombieQModeManager.zombieQModeManager.CreateQZombies();
                return;
            case GameMode.CompetitiveMode:
                GangsterQModeManager.gangsterQModeManager.CreateQGangsters();
                return;
            case GameMode.SniperMode:
            // Sniper and knife share one path: the player's current gun becomes the weapon
            // manager's selected sub gun before the gangsters are created.
            case GameMode.KnifeMode:
                PlayerRManager.player.setCurSelectedGun(GameR.weaponManager.getCurSelectedSubGun());
                GangsterQModeManager.gangsterQModeManager.CreateQGangsters();
                break;
            case GameMode.EliteMode:
                EliteQModeManager.eliteQModeManager.CreateQGAndZ();
                break;
            case GameMode.HostageRescue:
                HostageRescueModeManager.hostageRescueModeManager.CreateQGangsters();
                break;
            case GameMode.BreakBomb:
                BreakBombModeManager.breakBombModeManager.CreateQGangsters();
                break;
            case GameMode.LevelMode:
                LevelModeManager.levelModeManager.CreateQGangsters();
                break;
        }
    }
}
