using UnityEngine;

public static class GameConstants
{
	/// <summary>
	/// Level selection shows (19+4)/6 = 3 pages, and the game over screen offers a next level up to 18.
	/// </summary>
	public static int GetTotalGameLevels()
	{
		return 19;
	}
	
	/// <summary>
	/// Enemies to kill on a level: waves of three, one more wave for each level.
	/// </summary>
	public static int GetGameLevelEnemies(int level)
	{
		return 3 * (level + 1);
	}
}
