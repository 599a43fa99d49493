/*
 * Wraps Google Play Games calls behind numeric indices: RankEnd submits a score to one of seven
 * leaderboards, AchieveEnd unlocks one of thirteen achievements, and ShowRanking opens a
 * leaderboard screen. Other code reaches it through the static instance. Scores and unlocks sent
 * while signed out are dropped without a prompt, whereas ShowRanking starts sign-in instead.
 */
using UnityEngine;
using Prime31;

public class SocialManager : MonoBehaviour
{
	/// <summary>
	/// Assigned in Start rather than Awake, so it stays null until this object's Start has run.
	/// </summary>
	public static SocialManager instance;
	void Start ()
	{
		instance = this;
	}
	
	/// <summary>
	/// RankNum picks the leaderboard from 0 through 6, and any other value does nothing. Each case
	/// checks sign-in on its own before submitting.
	/// </summary>
	public void RankEnd(int RankNum,int RankScore)
	{
		switch (RankNum)
		{
		case 0:
			if(PlayGameServices.isSignedIn())
			{
				PlayGameServices.submitScore("YOUR_LEADERBOARD_ID_1",RankScore);
			}
			break;
		case 1:
			if(PlayGameServices.isSignedIn())
			{
				PlayGameServices.submitScore("YOUR_LEADERBOARD_ID_2",RankScore);
			}
			break;
		case 2:
			if(PlayGameServices.isSignedIn())
			{
				PlayGameServices.submitScore("YOUR_LEADERBOARD_ID_3",RankScore);
			}
			break;
		case 3:
			if(PlayGameServices.isSignedIn())
			{
				PlayGameServices.submitScore("YOUR_LEADERBOARD_ID_4",RankScore);
			}
			break;
		case 4:
			if(PlayGameServices.isSignedIn())
			{
				// Index 4 ignores RankScore and submits the saved playerLevel, so RankEnd(4, 500)
				// posts the current level rather than 500.
				int RankScore_ = Singleton<DataManager>.Instance.gameData.playerLevel;
				PlayGameServices.submitScore("YOUR_LEADERBOARD_ID_5",RankScore_);
			}
			break;
		case 5:
			if(PlayGameServices.isSignedIn())
			{
				PlayGameServices.submitScore("YOUR_LEADERBOARD_ID_6",RankScore);
			}
			break;
		case 6:
			if(PlayGameServices.isSignedIn())
			{
				PlayGameServices.submitScore("YOUR_LEADERBOARD_ID_7",RankScore);
			}
			break;
		}
	}
	
	/// <summary>
	/// Numbering starts at 1 here, unlike RankEnd, so 0 or anything above 13 unlocks nothing.
	/// </summary>
	public void AchieveEnd(int AchieveNum)
	{
		switch (AchieveNum)
		{
		case 1:
			if(PlayGameServices.isSignedIn())
			{
				PlayGameServices.unlockAchievement("YOUR_ACHIEVEMENT_ID_1", true);
			}
			break;
		case 2:
			if(PlayGameServices.isSignedIn())
			{
				PlayGameServices.unlockAchievement("YOUR_ACHIEVEMENT_ID_2", true);
			}
			break;
		case 3:
			if(PlayGameServices.isSignedIn())
			{
				PlayGameServices.unlockAchievement("YOUR_ACHIEVEMENT_ID_3", true);
			}
			break;
		case 4:
			if(PlayGameServices.isSignedIn())
			{
				PlayGameServices.unlockAchievement("YOUR_ACHIEVEMENT_ID_4", true);
			}
			break;
		case 5:
			if(PlayGameServices.isSignedIn())
			{
				PlayGameServices.unlockAchievement("YOUR_ACHIEVEMENT_ID_5", true);
			}
			break;
		case 6:
			if(PlayGameServices.isSignedIn())
			{
				PlayGameServices.unlockAchievement("YOUR_ACHIEVEMENT_ID_6", true);
			}
			break;
		case 7:
			if(PlayGameServices.isSignedIn())
			{
				PlayGameServices.unlockAchievement("YOUR_ACHIEVEMENT_ID_7", true);
			}
			break;
		case 8:
			if(PlayGameServices.isSignedIn())
			{
				PlayGameServices.unlockAchievement("YOUR_ACHIEVEMENT_ID_8", true);
			}
			break;
		case 9:
			if(PlayGameServices.isSignedIn())
			{
				PlayGameServices.unlockAchievement("YOUR_ACHIEVEMENT_ID_9", true);
			}
			break;
		case 10:
			if(PlayGameServices.isSignedIn())
			{
				PlayGameServices.unlockAchievement("YOUR_ACHIEVEMENT_ID_10", true);
			}
			break;
		case 11:
			if(PlayGameServices.isSignedIn())
			{
				PlayGameServices.unlockAchievement("YOUR_ACHIEVEMENT_ID_11", true);
			}
			break;
		case 12:
			if(PlayGameServices.isSignedIn())
			{
				PlayGameServices.unlockAchievement("YOUR_ACHIEVEMENT_ID_12", true);
			}
			break;
		case 13:
			if(PlayGameServices.isSignedIn())
			{
				PlayGameServices.unlockAchievement("YOUR_ACHIEVEMENT_ID_13", true);
			}
			break;
		}
	}
	
	/// <summary>
	/// Accepts 0 to 4. When signed out, it starts authentication and does not open the board within
	/// this call.
	/// </summary>
	public void ShowRanking(int rank_numb_)
	{
		switch (rank_numb_)
		{
		case 0:
			if(PlayGameServices.isSignedIn())
			{
				PlayGameServices.showLeaderboard("YOUR_LEADERBOARD_ID_1");
			}else{
				PlayGameServices.authenticate();
			}
			break;
		case 1:
			if(PlayGameServices.isSignedIn())
			{
				PlayGameServices.showLeaderboard("YOUR_LEADERBOARD_ID_2");
			}else{
				PlayGameServices.authenticate();
			}
			break;
		case 2:
			if(PlayGameServices.isSignedIn())
			{
				PlayGameServices.showLeaderboard("YOUR_LEADERBOARD_ID_3");
			}else{
				PlayGameServices.authenticate();
			}
			break;
		// Indices 3 and 4 open the IDs that RankEnd submits to under indices 5 and 6.
		case 3:
			if(PlayGameServices.isSignedIn())
			{
				PlayGameServices.showLeaderboard("YOUR_LEADERBOARD_ID_6");
			}else{
				PlayGameServices.authenticate();
			}
			break;
		case 4:
			if(PlayGameServices.isSignedIn())
			{
				PlayGameServices.showLeaderboard("YOUR_LEADERBOARD_ID_7");
			}else{
				PlayGameServices.authenticate();
			}
			break;
		}
	}
}
