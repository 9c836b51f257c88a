/*
 * Opens the Android leaderboard, signing the local user in first when needed. Start activates the
 * Play Games platform and takes the board id from GlobalValues. enterLeaderboard reports highScore
 * and opens the board UI in the callback whether or not the report succeeded.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

using GooglePlayGames.BasicApi;
using GooglePlayGames;
using UnityEngine.SocialPlatforms;
using UnityEngine.SceneManagement;

[Serializable]
public class BtnSocial : MonoBehaviour
{
	public string leaderboardID;
	
	public virtual void Start()
	{
		PlayGamesPlatform.Activate();
		
		leaderboardID = GlobalValues.ANDROID_LEABOARD_ID;
	}
	
	public virtual void onBtn()
	{
		if(Social.localUser.authenticated == true)
		{
			enterLeaderboard();
		}
		else
		{
			// A failed sign-in does nothing.
			Social.localUser.Authenticate((bool success)=>
			                              {
				if(success == true)
				{
					enterLeaderboard();
				}
				
			}
			                              );
		}
	}
	
	public virtual void enterLeaderboard()
	{
		Social.ReportScore((long) GlobalValues.highScore,
		                   leaderboardID,
		                   (bool success) => 
		                   {
			PlayGamesPlatform.Instance.ShowLeaderboardUI(leaderboardID);
		}
		
		);
	}
}
