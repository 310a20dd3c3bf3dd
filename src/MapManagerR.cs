/*
 * Builds and keeps the list of six playable maps, tracks which one is current, and spawns or
 * removes map objects in the scene. The constructor calls InitMaps, which adds maps in order so
 * each list position matches the map's index. setMapsPref must then supply the prefabs before
 * CreateMap can instantiate one. The current map is a 1-based number, while GetMapByIndex takes a
 * 0-based list position.
 */
using System.Collections;
using UnityEngine;

public class MapManagerR
{
    private GameResR gameRes;

    public MapR curUnlockMap;

    public ArrayList maps = new ArrayList();

    private int curMapIndex1 = 1;

    /// <summary>
    /// Has ten entries, one for each level within a block of ten zombie-mode levels; see
    /// getZombieModeMap.
    /// </summary>
    public int[] mapMaping = new int[] { 9, 10, 7, 8, 5, 6, 11, 12, 13, 14 };

    public int curMapIndex {
        get { return this.curMapIndex1; }
        set { this.curMapIndex1 = value; }
    }

    public MapManagerR()
    {
        this.InitMaps();
    }

    public void SetCurMapIndex(int cmi)
    {
        this.curMapIndex = cmi;
    }

    public int GetCurMapIndex()
    {
        return this.curMapIndex;
    }

    public MapR GetCurMap()
    {
        // curMapIndex is 1-based. The value 3 set by InitMaps returns list position 2, the map
        // named map3.
        return (MapR)this.maps[this.curMapIndex - 1];
    }

    public MapR GetMapByIndex(int index)
    {
        return (MapR)this.maps[index];
    }

    public void InitMaps()
    {
        MapR mapR = new MapR();
        mapR.setName("map1");
        mapR.setIndex(0);
        mapR.setPrice(20000);
        mapR.setSpriteName("map1t");
        // spriteName must be set before setActive and initMap, because both build their saved key
        // from it. setActive(true) saves true, so every map ends up active whether initMap runs
        // before or after it.
        mapR.setActive(true);
        mapR.initMap();
        mapR.playerPosCount = 5;
        this.maps.Add(mapR);
        mapR = new MapR();
        mapR.setName("map2");
        mapR.setIndex(1);
        mapR.setPrice(20000);
        mapR.setSpriteName("map2t");
        mapR.setActive(true);
        mapR.playerPosCount = 5;
        mapR.initMap();
        this.maps.Add(mapR);
        mapR = new MapR();
        mapR.setName("map3");
        mapR.setIndex(2);
        mapR.setPrice(20000);
        mapR.setSpriteName("map5t");
        mapR.setActive(true);
        mapR.playerPosCount = 5;
        mapR.initMap();
        this.maps.Add(mapR);
        mapR = new MapR();
        mapR.setName("map4");
        mapR.setIndex(3);
        mapR.setPrice(21000);
        mapR.setSpriteName("map4t");
        mapR.setActive(true);
        mapR.initMap();
        mapR.playerPosCount = 5;
        this.maps.Add(mapR);
        mapR = new MapR();
        mapR.setName("map5");
        mapR.setIndex(4);
        mapR.setPrice(22000);
        // map5 and map6 share this sprite name, so they share one saved active flag and one set of
        // saved ranks.
        mapR.setSpriteName("map3t");
        mapR.initMap();
        mapR.playerPosCount = 5;
        mapR.setActive(true);
        this.maps.Add(mapR);
        mapR = new MapR();
        mapR.setName("map6");
        mapR.setIndex(5);
        mapR.setPrice(22000);
        mapR.setSpriteName("map3t");
        mapR.initMap();
        mapR.playerPosCount = 5;
        mapR.setActive(true);
        this.maps.Add(mapR);
        curMapIndex = 3;
    }

    public void CreateMap()
    {
        Object.Instantiate(this.GetCurMap().getPref(), Vector3.zero, Quaternion.identity);
    }

    public void ClearAllMaps()
    {
        GameObject[] array = GameObject.FindGameObjectsWithTag("MAP");
        for (int i = 0; i < array.Length; i++)
        {
            GameObject obj = array[i];
            Object.Destroy(obj.gameObject);
        }
    }

    public void SetCurUnlockMap(MapR map)
    {
        this.curUnlockMap = map;
    }

    public void UnlockAllMaps()
    {
        for (int i = 0; i < this.maps.Count; i++)
        {
            ((MapR)this.maps[i]).setActive(true);
        }
    }

    public void setMapsPref(GameObject[] mapsO)
    {
        // mapsO is matched to maps by position and may hold at most six entries.
        for (int i = 0; i < mapsO.Length; i++)
        {
            ((MapR)this.maps[i]).setPref(mapsO[i]);
        }
    }

    /// <summary>
    /// level must be at least 1. For example, level 3 gives (3 - 1) % 10 = 2, and mapMaping[2] = 7
    /// gives a result of 8. Level 13 also gives 8.
    /// </summary>
    public int getZombieModeMap(int level) {
        int le = ((level - 1) % 10);
        return mapMaping[le] + 1;
    }
}
