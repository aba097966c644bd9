using System;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using SP = UnityEngine.SocialPlatforms;


[System.Serializable]
public class GameCenterManager : MonoBehaviour {

    /// <summary>
    /// Checks and authenticates the player at startup of game.
    /// </summary>
    public virtual void initialize(){
		// Authentication is asynchronous. This callback runs later, so nothing after this call can
		// assume the player is signed in.
		Social.localUser.Authenticate((bool success) => {
			if(success) {
				Debug.Log ("Authentication successful!");
				string userInfo = "Authentication successful!" + "\nUsername: " + Social.localUser.userName + "\nUser ID: " + Social.localUser.id + "\nIsUnderage: " + Social.localUser.underage;
				Debug.Log (userInfo);
			}
			else
				Debug.Log ("Authentication failed!");
		});
	}
	
	/// <summary>
	/// Determines whether the user is authenticated.
	/// </summary>
	/// <returns><c>true</c> if this instance is user authenticated; otherwise, <c>false</c>.</returns>
	public virtual  bool IsUserAuthenticated(){
		// This check logs on every failure, so a caller that polls it each frame will fill the
		// log.
		if(Social.localUser.authenticated) {
			return true;
		}
		else {
			Debug.Log ("User not Authenticated");
			return false;
		}
	}
	
	/// <summary>
	/// Shows the leader board.
	/// </summary>
	public virtual  void showLeaderBoard(){
		if(IsUserAuthenticated ()) {
			Social.ShowLeaderboardUI();
		}
	}
	
	/// <summary>
	/// Uploads the score.
	/// </summary>
	/// <param name="score">Score.</param>
	public virtual  void uploadScore(int score){
		if(IsUserAuthenticated ()) {
			// The score is reported only while the player is authenticated; otherwise it is
			// dropped and never retried. The leaderboard id must match the one registered with the
			// game service.
			Social.ReportScore (score, "com.torrinia.candydream.highscore", OnScoreUploaded);
		}
	}

	internal void OnScoreUploaded(bool success){
		if(success)
			Debug.Log ("uploadScore successful!");
		else
			Debug.Log ("uploadScore failed!");
	}
}
