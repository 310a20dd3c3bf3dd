/// <summary>
/// Holds one player's profile and statistics in memory and mirrors most of them into
/// PreviewLabs.PlayerPrefs under the "P." keys declared below. The constructor creates a
/// PlayerRManager and then calls initPlayer, which fills every persisted field from its key or from
/// a default, so a new instance reflects whatever was last saved. Each setter updates its field,
/// writes the matching key and flushes at once. The TJ methods instead fold one match result into
/// running totals before writing. Coins and defense are held as offsets from fixed constants behind
/// properties, and blood lives only in memory.
/// </summary>
public class PlayerR {
    public const string PlayerRCKillCount = "P.CKillCount";
    public const string PlayerRCWin = "P.CWin";
    public const string PlayerRCLost = "P.CLost";
    public const string PlayerRCKills = "P.CKills";
    public const string PlayerRCHeadShots = "P.CHeadShots";
    public const string PlayerRGift1 = "P.Gift1";
    public const string PlayerRGift2 = "P.Gift2";
    public const string PlayerRGift3 = "P.Gift3";
    public const string rateCountStr = "P.RateCount";
    public const string PlayerREWin = "P.EWin";
    public const string PlayerRELost = "P.ELost";
    public const string PlayerREKills = "P.EKills";
    public const string PlayerREHeadShots = "P.EHeadShots";
    public const string PlayerRSWin = "P.SWin";
    public const string PlayerRSLost = "P.SLost";
    public const string PlayerRSKills = "P.SKills";
    public const string PlayerRSHeadShots = "P.SHeadShots";
    public const string PlayerRKWin = "P.KWin";
    public const string PlayerRKLost = "P.KLost";
    public const string PlayerRKKills = "P.KKills";
    public const string PlayerRKHeadShots = "P.KHeadShots";
    public const string PlayerRCoins = "P.coins";
    public const string PlayerRDefense = "P.defense";
    public const string PlayerRCurSelectedGun = "P.curSelectedGun";
    public const string PlayerRCurSelectedMainGun = "P.curSelectedMainGun";
    public const string PlayerRCurSelectedSubGun = "P.curSelectedSubGun";
    public const string PlayerRLevel = "P.level";
    public const string PlayerRLevelUpgrade = "P.levelUpgrade";
    public const string PlayerRHead = "P.head";
    public const string PlayerRName = "P.name";
    public const string PlayerRPid = "P.pid";
    public const string PlayerRDevn = "P.devn";
    public const string PlayerRUnlockM4a1 = "P.UnlockM4a1";
    public const string PlayerRUnlockM249 = "P.UnlockM249";
    public const string PlayerRUnlockAllGuns = "P.UnlockAllGuns";
    public const string DATA = "p.bdata";
    /// <summary>
    /// Holds coins minus coinsjm, not the real amount; read and write through the coins property so
    /// the offset is applied.
    /// </summary>
    public int coinssj;
    /// <summary>
    /// Holds defense minus 3568; use the defense property to get or set the real value.
    /// </summary>
    public float defensetmp;
    public int curSelectedGun;
    public int curSelectedMainGun;
    public int curSelectedSubGun;
    public int shootCount;
    public int shoothited;
    public float moveSpeed;
    public int level;
    public float levelUpgrade;
    /// <summary>
    /// Defaults to true, the same fallback initPlayer passes when the DATA key is absent.
    /// </summary>
    public bool data = true;
    public int head;
    public string name;
    public string pid;
    public string devn;
    public int allKillCount;
    public int CWin;
    public int CLost;
    public int CKills;
    public int CHeadShots;
    public bool bGift1;
    public bool bGift2;
    public bool bGift3;
    public int rateCount;
    public int EWin;
    public int ELost;
    public int EKills;
    public int EHeadShots;
    public int SWin;
    public int SLost;
    public int SKills;
    public int SHeadShots;
    public int KWin;
    public int KLost;
    public int KKills;
    public int KHeadShots;
    /// <summary>
    /// Starts at 100 and is never saved; initPlayer does not touch it.
    /// </summary>
    public float blood = 100f;
    /// <summary>
    /// Field initializers run before the constructor body, so this offset is already in place when
    /// initPlayer assigns coins. Changing it changes what coinssj holds for a given amount, but not
    /// what the coins property returns or what is persisted.
    /// </summary>
    private int coinsjm = 1234;
    public UnityEngine.GameObject playerController;
    public PlayerRManager playerManager;
    public bool bUnlockM4a1;
    public bool bUnlockM249;
    public bool bUnlockAllGuns;
    public PlayerR() {
        playerManager = new PlayerRManager ();
        // Loads saved values, or defaults on first run such as 15000 coins, so the instance is
        // usable right after construction.
        initPlayer();
    }
    public float defense {
        get {
            // Example: the default defense of 0 is stored as defensetmp -3568, and adding 3568
            // back returns 0.
            return this.defensetmp + 3568f;
        }
        set {
            // Subtracting here is the inverse of the getter, so reading returns what was set, e.g.
            // 10 is stored as -3558.
            this.defensetmp = value - 3568f;
        }
    }
    public int coins {
        get {
            return this.coinssj + this.coinsjm;
        }
        set {
            // Example: assigning 15000 stores coinssj 13766, and the getter adds 1234 back to
            // return 15000.
            this.coinssj = value - this.coinsjm;
        }
    }
    public void AddKillCount(int kc) {
        // kc is added as given, so a negative value lowers the total; the new total is persisted
        // under P.CKillCount and flushed.
        this.allKillCount += kc;
        PreviewLabs.PlayerPrefs.SetInt(PlayerRCKillCount, this.allKillCount);
        PreviewLabs.PlayerPrefs.Flush();
    }
    public void AddRateCount() {
        // Increments by exactly one per call and persists the new count.
        this.rateCount++;
        PreviewLabs.PlayerPrefs.SetInt(rateCountStr, this.rateCount);
        PreviewLabs.PlayerPrefs.Flush();
    }
    public void setGift1(bool bG) {
        // Gift flags are persisted as bools and read back by initPlayer with false as the default.
        this.bGift1 = bG;
        PreviewLabs.PlayerPrefs.SetBool(PlayerRGift1, bG);
        PreviewLabs.PlayerPrefs.Flush();
    }
    public void setGift2(bool bG) {
        this.bGift2 = bG;
        PreviewLabs.PlayerPrefs.SetBool(PlayerRGift2, bG);
        PreviewLabs.PlayerPrefs.Flush();
    }
    public void setGift3(bool bG) {
        this.bGift3 = bG;
        PreviewLabs.PlayerPrefs.SetBool(PlayerRGift3, bG);
        PreviewLabs.PlayerPrefs.Flush();
    }
    /// <summary>
    /// Overwrites the global CWin value and key outright; unlike setCTJ it neither adds to the
    /// total nor uses the per-map keys.
    /// </summary>
    public void setCWin(int CWin) {
        this.CWin = CWin;
        PreviewLabs.PlayerPrefs.SetInt(PlayerRCWin, CWin);
        PreviewLabs.PlayerPrefs.Flush();
    }
    public void setCLost(int CLost) {
        this.CLost = CLost;
        PreviewLabs.PlayerPrefs.SetInt(PlayerRCLost, CLost);
        PreviewLabs.PlayerPrefs.Flush();
    }
    public void setCKills(int CKills) {
        this.CKills = CKills;
        PreviewLabs.PlayerPrefs.SetInt(PlayerRCKills, CKills);
        PreviewLabs.PlayerPrefs.Flush();
    }
    public void setCHeadShots(int CHeadShots) {
        this.CHeadShots = CHeadShots;
        PreviewLabs.PlayerPrefs.SetInt(PlayerRCHeadShots, CHeadShots);
        PreviewLabs.PlayerPrefs.Flush();
    }
    /// <summary>
    /// Adds one match result to per-map totals. It first rereads those totals from keys suffixed
    /// with the current map index, so the in-memory C fields end up holding that map's values
    /// rather than the global ones initPlayer loaded. Example: on map 2 with stored CWin 3 and
    /// CKills 40, a win with 5 kills writes CWin 4 to "P.CWinMap2" and CKills 45 to "P.CKillsMap2".
    /// Keys that do not exist yet count as 0.
    /// </summary>
    public void setCTJ(bool bWin, int CKills, int CHeadShots) {
        this.CWin = PreviewLabs.PlayerPrefs.GetInt("P.CWinMap"+ GameR.mapManager.curMapIndex, 0);
        this.CLost = PreviewLabs.PlayerPrefs.GetInt("P.CLostMap" + GameR.mapManager.curMapIndex, 0);
        this.CKills = PreviewLabs.PlayerPrefs.GetInt("P.CKillsMap" + GameR.mapManager.curMapIndex, 0);
        this.CHeadShots = PreviewLabs.PlayerPrefs.GetInt("P.CHeadShotsMap" + GameR.mapManager.curMapIndex, 0);
        // Exactly one of the win or loss counters rises per call.
        if (bWin) {
            this.CWin++;
        } else {
            this.CLost++;
        }
        this.CKills += CKills;
        this.CHeadShots += CHeadShots;

        // All four totals are written before the single Flush below.
        PreviewLabs.PlayerPrefs.SetInt("P.CWinMap" + GameR.mapManager.curMapIndex, this.CWin);
        PreviewLabs.PlayerPrefs.SetInt("P.CLostMap" + GameR.mapManager.curMapIndex, this.CLost);
        PreviewLabs.PlayerPrefs.SetInt("P.CKillsMap" + GameR.mapManager.curMapIndex, this.CKills);
        PreviewLabs.PlayerPrefs.SetInt("P.CHeadShotsMap" + GameR.mapManager.curMapIndex, this.CHeadShots);

        PreviewLabs.PlayerPrefs.Flush();

    }
    /// <summary>
    /// Only reads: it replaces the C fields with the given map's totals and writes nothing. A map
    /// with no saved results yields zeros.
    /// </summary>
    public void getCTJ(int mapIndex) {
        CWin = PreviewLabs.PlayerPrefs.GetInt("P.CWinMap"+ mapIndex, 0);
        CLost = PreviewLabs.PlayerPrefs.GetInt("P.CLostMap" + mapIndex, 0);
        CKills = PreviewLabs.PlayerPrefs.GetInt("P.CKillsMap" + mapIndex, 0);
        CHeadShots = PreviewLabs.PlayerPrefs.GetInt("P.CHeadShotsMap" + mapIndex, 0);
    }
    /// <summary>
    /// The E setters overwrite the value and key directly, without accumulating.
    /// </summary>
    public void setEWin(int EWin) {
        this.EWin = EWin;
        PreviewLabs.PlayerPrefs.SetInt(PlayerREWin, EWin);
        PreviewLabs.PlayerPrefs.Flush();
    }
    public void setELost(int ELost) {
        this.ELost = ELost;
        PreviewLabs.PlayerPrefs.SetInt(PlayerRELost, ELost);
        PreviewLabs.PlayerPrefs.Flush();
    }
    public void setEKills(int EKills) {
        this.EKills = EKills;
        PreviewLabs.PlayerPrefs.SetInt(PlayerREKills, EKills);
        PreviewLabs.PlayerPrefs.Flush();
    }
    public void setEHeadShots(int EHeadShots) {
        this.EHeadShots = EHeadShots;
        PreviewLabs.PlayerPrefs.SetInt(PlayerREHeadShots, EHeadShots);
        PreviewLabs.PlayerPrefs.Flush();
    }

    /// <summary>
    /// Wins, losses and headshots accumulate, but EKills keeps the highest kill count passed in any
    /// single call instead of a sum. Example: with EKills 12, a call with 9 leaves it at 12 and
    /// skips writing that key, while a call with 15 stores 15.
    /// </summary>
    public void setETJ(bool bWin, int EKills, int EHeadShots) {
        if (bWin) {
            this.EWin++;
        } else {
            this.ELost++;
        }
        this.EHeadShots += EHeadShots;
        // Strict comparison: an equal count leaves both the field and the key untouched.
        if(EKills > this.EKills ) {
            this.EKills = EKills;
            PreviewLabs.PlayerPrefs.SetInt(PlayerREKills, EKills);
        }
        PreviewLabs.PlayerPrefs.SetInt(PlayerREWin, this.EWin);
        PreviewLabs.PlayerPrefs.SetInt(PlayerRELost, this.ELost);
        PreviewLabs.PlayerPrefs.SetInt(PlayerREHeadShots, this.EHeadShots);

        PreviewLabs.PlayerPrefs.Flush();
    }

    public void setSWin(int SWin) {
        this.SWin = SWin;
        PreviewLabs.PlayerPrefs.SetInt(PlayerRSWin, SWin);
        PreviewLabs.PlayerPrefs.Flush();
    }
    public void setSLost(int SLost) {
        this.SLost = SLost;
        PreviewLabs.PlayerPrefs.SetInt(PlayerRSLost, SLost);
        PreviewLabs.PlayerPrefs.Flush();
    }
    public void setSKills(int SKills) {
        this.SKills = SKills;
        PreviewLabs.PlayerPrefs.SetInt(PlayerRSKills, SKills);
        PreviewLabs.PlayerPrefs.Flush();
    }
    public void setSHeadShots(int SHeadShots) {
        this.SHeadShots = SHeadShots;
        PreviewLabs.PlayerPrefs.SetInt(PlayerRSHeadShots, SHeadShots);
        PreviewLabs.PlayerPrefs.Flush();
    }
    /// <summary>
    /// Accumulates into the S fields already in memory, which initPlayer loaded, rather than
    /// rereading keys as setCTJ does. Example: SWin 2 and SKills 30, then a loss with 4 kills and 1
    /// headshot, gives SLost one higher and SKills 34, all written before one Flush.
    /// </summary>
    public void setSTJ(bool bWin, int SKills, int SHeadShots) {
        if (bWin) {
            this.SWin++;
        } else {
            this.SLost++;
        }
        this.SKills += SKills;
        this.SHeadShots += SHeadShots;
        PreviewLabs.PlayerPrefs.SetInt(PlayerRSWin, this.SWin);
        PreviewLabs.PlayerPrefs.SetInt(PlayerRSLost, this.SLost);
        PreviewLabs.PlayerPrefs.SetInt(PlayerRSKills, this.SKills);
        PreviewLabs.PlayerPrefs.SetInt(PlayerRSHeadShots, this.SHeadShots);

        PreviewLabs.PlayerPrefs.Flush();
    }
    public void setKWin(int KWin) {
        this.KWin = KWin;
        PreviewLabs.PlayerPrefs.SetInt(PlayerRKWin, KWin);
        PreviewLabs.PlayerPrefs.Flush();
    }
    public void setKLost(int KLost) {
        this.KLost = KLost;
        PreviewLabs.PlayerPrefs.SetInt(PlayerRKLost, KLost);
        PreviewLabs.PlayerPrefs.Flush();
    }
    public void setKKills(int KKills) {
        this.KKills = KKills;
        PreviewLabs.PlayerPrefs.SetInt(PlayerRKKills, KKills);
        PreviewLabs.PlayerPrefs.Flush();
    }
    public void setKHeadShots(int KHeadShots) {
        this.KHeadShots = KHeadShots;
        PreviewLabs.PlayerPrefs.SetInt(PlayerRKHeadShots, KHeadShots);
        PreviewLabs.PlayerPrefs.Flush();
    }
    /// <summary>
    /// Same accumulation as setSTJ, applied to the K fields and keys.
    /// </summary>
    public void setKTJ(bool bWin, int KKills, int KHeadShots) {
        if (bWin) {
            this.KWin++;
        } else {
            this.KLost++;
        }
        this.KKills += KKills;
        this.KHeadShots += KHeadShots;
        PreviewLabs.PlayerPrefs.SetInt(PlayerRKWin, this.KWin);
        PreviewLabs.PlayerPrefs.SetInt(PlayerRKLost, this.KLost);
        PreviewLabs.PlayerPrefs.SetInt(PlayerRKKills, this.KKills);
        PreviewLabs.PlayerPrefs.SetInt(PlayerRKHeadShots, this.KHeadShots);

        PreviewLabs.PlayerPrefs.Flush();
    }
    /// <summary>
    /// Unlock flags are persisted as bools, and initPlayer defaults each to false.
    /// </summary>
    public void setUnlockM4a1(bool b) {
        this.bUnlockM4a1 = b;
        PreviewLabs.PlayerPrefs.SetBool(PlayerRUnlockM4a1, b);
        PreviewLabs.PlayerPrefs.Flush();
    }
    public void setUnlockM249(bool b) {
        this.bUnlockM249 = b;
        PreviewLabs.PlayerPrefs.SetBool(PlayerRUnlockM249, b);
        PreviewLabs.PlayerPrefs.Flush();
    }
    public void setUnlockAllGuns(bool b) {
        this.bUnlockAllGuns = b;
        PreviewLabs.PlayerPrefs.SetBool(PlayerRUnlockAllGuns, b);
        PreviewLabs.PlayerPrefs.Flush();
    }
    public void setLevel(int level) {
        this.level = level;
        PreviewLabs.PlayerPrefs.SetInt(PlayerRLevel, level);
        PreviewLabs.PlayerPrefs.Flush();
    }
    /// <summary>
    /// Reads through the coins property, so the coinsjm offset is added back.
    /// </summary>
    public int getCoins() {
        return this.coins;
    }
    /// <summary>
    /// The property stores the offset value in memory, but the key receives the plain amount, so
    /// initPlayer can pass it back through the property. Example: setCoins(500) leaves coinssj at
    /// -734 and writes 500 to P.coins.
    /// </summary>
    public void setCoins(int coins) {
        this.coins = coins;
        PreviewLabs.PlayerPrefs.SetInt(PlayerRCoins, coins);
        PreviewLabs.PlayerPrefs.Flush();
    }
    public float getDefense() {
        return this.defense;
    }
    /// <summary>
    /// Same pattern as coins: the plain value is persisted while the field keeps the offset form.
    /// </summary>
    public void setDefense(float defense) {
        this.defense = defense;
        PreviewLabs.PlayerPrefs.SetFloat(PlayerRDefense, defense);
        PreviewLabs.PlayerPrefs.Flush();
    }
    public int getCurSelectedGun() {
        return this.curSelectedGun;
    }
    public void setCurSelectedGun(int curSelectedGun) {
        this.curSelectedGun = curSelectedGun;
        PreviewLabs.PlayerPrefs.SetInt(PlayerRCurSelectedGun, curSelectedGun);
        PreviewLabs.PlayerPrefs.Flush();
    }
    public int getCurSelectedMainGun() {
        return this.curSelectedMainGun;
    }
    public void setCurSelectedMainGun(int curSelectedMainGun) {
        this.curSelectedMainGun = curSelectedMainGun;
        PreviewLabs.PlayerPrefs.SetInt(PlayerRCurSelectedMainGun, curSelectedMainGun);
        PreviewLabs.PlayerPrefs.Flush();
    }
    public int getCurSelectedSubGun() {
        return this.curSelectedSubGun;
    }
    public void setCurSelectedSubGun(int curSelectedSubGun) {
        this.curSelectedSubGun = curSelectedSubGun;
        PreviewLabs.PlayerPrefs.SetInt(PlayerRCurSelectedSubGun, curSelectedSubGun);
        PreviewLabs.PlayerPrefs.Flush();
    }
    /// <summary>
    /// Stored as a float; initPlayer defaults it to 0.
    /// </summary>
    public void setLevelUpgrade(float lu) {
        this.levelUpgrade = lu;
        PreviewLabs.PlayerPrefs.SetFloat(PlayerRLevelUpgrade, lu);
        PreviewLabs.PlayerPrefs.Flush();
    }
    public float getBlood() {
        return this.blood;
    }
    /// <summary>
    /// The blood methods change memory only; nothing here persists blood.
    /// </summary>
    public void setBlood(float blood) {
        this.blood = blood;
    }
    /// <summary>
    /// Subtracts and returns the new value. Nothing clamps it, so it can reach zero or go below,
    /// e.g. 100 minus 120 returns -20.
    /// </summary>
    public float ReduceBlood(float rblood) {
        this.blood -= rblood;
        return this.blood;
    }
    /// <summary>
    /// No upper cap is applied, e.g. 90 plus 20 gives 110.
    /// </summary>
    public void AddBlood(float ablood) {
        this.blood += ablood;
    }
    /// <summary>
    /// Replaces the manager the constructor created.
    /// </summary>
    public void SetPlayerManager(PlayerRManager pm) {
        this.playerManager = pm;
    }
    public void setHead(int head) {
        this.head = head;
        PreviewLabs.PlayerPrefs.SetInt(PlayerRHead, head);
        PreviewLabs.PlayerPrefs.Flush();
    }
    /// <summary>
    /// Strings go through SetString. On load, initPlayer falls back to an empty name and devn, and
    /// to "pid" for pid.
    /// </summary>
    public void setName(string name) {
        this.name = name;
        PreviewLabs.PlayerPrefs.SetString(PlayerRName, name);
        PreviewLabs.PlayerPrefs.Flush();
    }
    public void setPid(string pid) {
        this.pid = pid;
        PreviewLabs.PlayerPrefs.SetString(PlayerRPid, pid);
        PreviewLabs.PlayerPrefs.Flush();
    }
    public void setDevn(string devn) {
        this.devn = devn;
        PreviewLabs.PlayerPrefs.SetString(PlayerRDevn, devn);
        PreviewLabs.PlayerPrefs.Flush();
    }
    /// <summary>
    /// Persists under DATA; initPlayer reads it back with true as the default.
    /// </summary>
    public void setData(bool bd) {
        this.data = bd;
        PreviewLabs.PlayerPrefs.SetBool(DATA, bd);
        PreviewLabs.PlayerPrefs.Flush();
    }
    /// <summary>
    /// Reads every persisted key with a default, so a first run gives 15000 coins, 0 defense, level
    /// 0 and zeroed statistics. It only reads and never writes or flushes. Coins and defense are
    /// assigned through their properties so the stored plain values are converted to offset form.
    /// </summary>
    public void initPlayer() {
        this.data = PreviewLabs.PlayerPrefs.GetBool(DATA, true);
        this.coins = PreviewLabs.PlayerPrefs.GetInt(PlayerRCoins, 15000);
        this.defense = PreviewLabs.PlayerPrefs.GetFloat(PlayerRDefense, 0);
        this.curSelectedGun = PreviewLabs.PlayerPrefs.GetInt(PlayerRCurSelectedGun, 7);
        this.curSelectedMainGun = PreviewLabs.PlayerPrefs.GetInt(PlayerRCurSelectedMainGun, 1);
        this.curSelectedSubGun = PreviewLabs.PlayerPrefs.GetInt(PlayerRCurSelectedSubGun, 7);
        this.curSelectedGun = this.curSelectedMainGun = 1;
        this.level = PreviewLabs.PlayerPrefs.GetInt(PlayerRLevel, 0);
        this.levelUpgrade = PreviewLabs.PlayerPrefs.GetFloat(PlayerRLevelUpgrade, 0);
        // These C fields come from the global P.CWin-style keys. setCTJ and getCTJ use per-map
        // keys instead and replace these values when called.
        CWin = PreviewLabs.PlayerPrefs.GetInt(PlayerRCWin, 0);
        CLost = PreviewLabs.PlayerPrefs.GetInt(PlayerRCLost, 0);
        CKills = PreviewLabs.PlayerPrefs.GetInt(PlayerRCKills, 0);
        CHeadShots = PreviewLabs.PlayerPrefs.GetInt(PlayerRCHeadShots, 0);

        EWin = PreviewLabs.PlayerPrefs.GetInt(PlayerREWin, 0);
        ELost = PreviewLabs.PlayerPrefs.GetInt(PlayerRELost, 0);
        EKills = PreviewLabs.PlayerPrefs.GetInt(PlayerREKills, 0);
        EHeadShots = PreviewLabs.PlayerPrefs.GetInt(PlayerREHeadShots, 0);
        SWin = PreviewLabs.PlayerPrefs.GetInt(PlayerRSWin, 0);
        SLost = PreviewLabs.PlayerPrefs.GetInt(PlayerRSLost, 0);
        SKills = PreviewLabs.PlayerPrefs.GetInt(PlayerRSKills, 0);
        SHeadShots = PreviewLabs.PlayerPrefs.GetInt(PlayerRSHeadShots, 0);
        KWin = PreviewLabs.PlayerPrefs.GetInt(PlayerRKWin, 0);
        KLost = PreviewLabs.PlayerPrefs.GetInt(PlayerRKLost, 0);
        KKills = PreviewLabs.PlayerPrefs.GetInt(PlayerRKKills, 0);
        KHeadShots = PreviewLabs.PlayerPrefs.GetInt(PlayerRKHeadShots, 0);
        this.head = PreviewLabs.PlayerPrefs.GetInt(PlayerRHead, 0);
        this.name = PreviewLabs.PlayerPrefs.GetString(PlayerRName, string.Empty);
        this.devn = PreviewLabs.PlayerPrefs.GetString(PlayerRDevn, string.Empty);
        this.pid = PreviewLabs.PlayerPrefs.GetString(PlayerRPid, "pid");

        this.bGift1 = PreviewLabs.PlayerPrefs.GetBool(PlayerRGift1, false);
        this.bGift2 = PreviewLabs.PlayerPrefs.GetBool(PlayerRGift2, false);
        this.bGift3 = PreviewLabs.PlayerPrefs.GetBool(PlayerRGift3, false);

        this.rateCount = PreviewLabs.PlayerPrefs.GetInt(rateCountStr, 0);

        // The overall kill count is kept under its own key, separate from the per-mode kill
        // statistics.
        this.allKillCount = PreviewLabs.PlayerPrefs.GetInt(PlayerRCKillCount, 0);

        this.bUnlockM4a1 = PreviewLabs.PlayerPrefs.GetBool(PlayerRUnlockM4a1, false);
        this.bUnlockM249 = PreviewLabs.PlayerPrefs.GetBool(PlayerRUnlockM249, false);
        this.bUnlockAllGuns = PreviewLabs.PlayerPrefs.GetBool(PlayerRUnlockAllGuns, false);
    }
}
