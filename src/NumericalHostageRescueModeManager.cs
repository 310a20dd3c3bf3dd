/// <summary>
/// Same scheme as the bomb tables: level 1 needs 1 hostage against 2 gangsters, and level 15 reads
/// the last entry, 4 against 7.
/// </summary>
public class NumericalHostageRescueModeManager {

	public static int[] needRescueHostageCounts = { 1,1,1,2,2,2,3,3,3,4 };
	public static int[] gangstersCounts = { 2,3,3,4,4,5,5,6,6,7 };

	public static int getNeedRescueHostageCount(int level){
		return needRescueHostageCounts[System.Math.Min(level,needRescueHostageCounts.Length)-1];
	}

	public static int getGangstersCount(int level){
		return gangstersCounts[System.Math.Min(level,gangstersCounts.Length)-1];
	}
}
