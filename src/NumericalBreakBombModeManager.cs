/// <summary>
/// Per-level tables read at index level minus 1 and capped at 10 entries, so level 12 gives 8
/// gangsters and 4 bombs; a level below 1 throws.
/// </summary>
public class NumericalBreakBombModeManager {

	public static int[] needBreakBombCounts = { 1,1,2,2,2,3,3,3,4,4 };
	public static int[] gangstersCounts = { 3,4,4,5,5,6,6,7,7,8 };

	public static int getNeedBreakBombCount(int level){
		return needBreakBombCounts[System.Math.Min(level,needBreakBombCounts.Length)-1];
	}

	public static int getGangstersCount(int level){
		return gangstersCounts[System.Math.Min(level,gangstersCounts.Length)-1];
	}
}
