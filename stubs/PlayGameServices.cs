// Stand-in for Prime31's Play Game Services plug-in (PlayGameServices, GPGManager), which is not on
// these machines: sign-in succeeds for a local player and raises authenticationSucceededEvent;
// achievements and scores are printed as they are sent.
using System;

public static class GPGManager
{
	public static Action<string> authenticationSucceededEvent;
}

public static class PlayGameServices
{
	/// <summary>
	/// Always succeeds at once, where a real sign-in can fail.
	/// </summary>
	public static void authenticate()
	{
		Console.WriteLine("PlayGameServices: signed in as the local player");
		if (GPGManager.authenticationSucceededEvent != null)
			GPGManager.authenticationSucceededEvent("local player");
	}

	public static void unlockAchievement(string achievementId, bool showsCompletionNotification)
	{
		Console.WriteLine("PlayGameServices: achievement " + achievementId + " unlocked");
	}

	public static void submitScore(string leaderboardId, long score)
	{
		Console.WriteLine("PlayGameServices: score " + score + " sent to " + leaderboardId);
	}
}
