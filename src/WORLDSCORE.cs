/*
 * Opens the Google Play Games list of all leaderboards or achievements. When signed out, it starts
 * sign-in instead and does not open the list in that call.
 */
using UnityEngine;
using Prime31;

public class WORLDSCORE : MonoBehaviour {
	
	void Start () {
	
	}
	
	void showleaderboard ()
	{
		if(PlayGameServices.isSignedIn())
		{
			PlayGameServices.showLeaderboards();
		}else{
			PlayGameServices.authenticate();
		}
	}
	
	
	void ShowAchieve ()
	{
		if(PlayGameServices.isSignedIn())
		{
			PlayGameServices.showAchievements();
		}else{
			PlayGameServices.authenticate();
		}
	}
}
