/*
 * Holds one map's settings and saves its unlocked flag and per-level star ranks in PreviewLabs
 * PlayerPrefs, keyed by the map's sprite name. setActive writes and flushes at once. initMap reads
 * the saved flag back and defaults to locked.
 */
using System;
using PreviewLabs;
using UnityEngine;
using PlayerPrefs = PreviewLabs.PlayerPrefs;

public class MapR : UnityEngine.Object
{
    public const string MapLv = "M.lv";
    public const string MapActive = "M.active";
    public const string MapRank = "M.rank";

    public string name;
    public string spriteName;
    public int index;
    public int price;
    public bool active;
    public GameObject pref;
    public int playerPosCount;

    public string getName()
    {
        return this.name;
    }

    public void setName(string name)
    {
        this.name = name;
    }

    public string getSpriteName()
    {
        return this.spriteName;
    }

    public void setSpriteName(string spriteName)
    {
        this.spriteName = spriteName;
    }

    public int getIndex()
    {
        return this.index;
    }

    public void setIndex(int index)
    {
        this.index = index;
    }

    public int getPrice()
    {
        return this.price;
    }

    public void setPrice(int price)
    {
        this.price = price;
    }

    public bool isActive()
    {
        return this.active;
    }

    public void setActive(bool active)
    {
        this.active = active;
        // The key joins the prefix and the sprite name, so "M.active" with "map1t" gives
        // "M.activemap1t".
        PlayerPrefs.SetBool(MapActive + this.spriteName, active);
        PlayerPrefs.Flush();
    }

    public GameObject getPref()
    {
        return this.pref;
    }

    public void setPref(GameObject go)
    {
        this.pref = go;
    }

    public void setMapRank(int level, int stars)
    {
        // For example, sprite "map1t" and level 3 give the key "M.rankmap1t3". getMapRank returns
        // 0 for a level that was never saved.
        PlayerPrefs.SetInt(MapRank + this.spriteName + level, stars);
        PlayerPrefs.Flush();
    }

    public int getMapRank(int level)
    {
        return PlayerPrefs.GetInt(MapRank + this.spriteName + level, 0);
    }

    public void initMap()
    {
        this.active = PlayerPrefs.GetBool(MapActive + this.spriteName, false);
    }

    public MapR()
    {
    }
}
