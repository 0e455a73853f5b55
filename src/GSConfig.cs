/*
 * Holds the Google Play Games achievement and leaderboard ids, and unlocks achievements from the
 * stored LevelsUnlocked count, one for each level reached.
 */
using UnityEngine;

//google play games ids
public class GSConfig
{
	public const string ACH_1 = "achievement_level_2";
	public const string ACH_2 = "achievement_level_3";
	public const string ACH_3 = "achievement_level_4";
	public const string ACH_4 = "achievement_level_5";
	public const string ACH_5 = "achievement_level_6";
	public const string ACH_6 = "achievement_level_7";
	public const string ACH_7 = "achievement_level_8";
	public const string ACH_8 = "achievement_level_9";
	public const string ACH_9 = "achievement_level_10";
	public const string ACH_10 = "achievement_level_11";
	public const string LB_1 = "leaderboard_score";
	public static bool isSignG;
	
	//unlocks the achievement of every level reached so far: level 2 is ACH_1 .. level 11 is ACH_10
	public static void checkAchievments()
	{
		string[] achievements = {ACH_1,ACH_2,ACH_3,ACH_4,ACH_5,ACH_6,ACH_7,ACH_8,ACH_9,ACH_10};
		// Both bounds end the loop: the cap of 11 keeps level-2 inside the ten entries, and a
		// count of 0 or 1 unlocks none; a count of 4 unlocks ACH_1 to ACH_3.
		for(int level = 2; level <= 11 && level <= PlayerPrefs.GetInt(gameEnum.LevelsUnlocked); level++)
		{
			PlayGameServices.unlockAchievement(achievements[level-2], true);
		}
	}
}
