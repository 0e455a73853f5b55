//PlayerPrefs key names
public class gameEnum
{
	public const string Score = "Score";
	/// <summary>
	/// GSConfig.checkAchievments reads this as an int through PlayerPrefs.GetInt, where a missing
	/// or non-numeric value counts as 0 and unlocks no achievement.
	/// </summary>
	public const string LevelsUnlocked = "LevelsUnlocked";
	public const string NoAds = "NoAds";
	public const string Truck2UnLocked = "Truck2UnLocked";
	public const string Truck3UnLocked = "Truck3UnLocked";
	public const string Truck4UnLocked = "Truck4UnLocked";
	public const string Truck5UnLocked = "Truck5UnLocked";
	public const string Truck6UnLocked = "Truck6UnLocked";
	public const string Truck7UnLocked = "Truck7UnLocked";
}
