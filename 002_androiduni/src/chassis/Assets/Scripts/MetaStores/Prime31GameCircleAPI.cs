/*
 * Connects to GameCircle for login, score submission and the leaderboard overlay, and queues
 * achievements so only one is pending at a time. Connect stores the callbacks, subscribes to the
 * service-ready, sync-failure and new-game events, and initialises the service. It then writes
 * "false" into a locally saved object and flushes it. Each login handler runs its callback once
 * and then drops it.
 */
using System;
using UnityEngine;

[Serializable]
public class Prime31GameCircleAPI : IAchievementAPI, IScoreAPI
{	
	private bool _connected;
	private UnityScript.Lang.Array _achievementsQueue;
	/// <summary>
	/// The achievement currently in progress; null means none, so bestowAchievement promotes the
	/// next one immediately.
	/// </summary>
	private MetaExternalAchievement _pendingAch;
	private Callback _onLogin;
	private Callback _onLoginFailed;
	public Callback onScoreReceived;
	private SharedObject _sharedObject;

	public Prime31GameCircleAPI()
	{		
		this._achievementsQueue = new UnityScript.Lang.Array();
		GameObject gameObject = new GameObject("GameCenterManager");
		this._sharedObject = SharedObject.getLocal("GameCircleFirstLaunch");
		Debug.Log("_sharedObject" + this._sharedObject);
	}
	

	public virtual void Connect(MovieClip root, Callback success, Callback error)
	{
		this._onLogin = success;
		this._onLoginFailed = error;
		GameCircleManager.serviceReadyEvent += this.onLogin;
		GameCircleManager.onSynchronizeFailureEvent += this.onLoginFailed;
		GameCircleManager.onNewGameDataEvent += this.onNewGame;
		bool firstLaunch = this._sharedObject.data == string.Empty;
		Debug.Log("Initializing GameCircle");
		GameCircle.init(true, true, false, false);
		this._sharedObject.data = "false";
		this._sharedObject.flush();
	}

	public virtual void onScoresLoaded()
	{
		if (this.onScoreReceived != null)
		{
			this.onScoreReceived.DoCallback();
			// Cleared after firing so a later load does not call it again.
			this.onScoreReceived = null;
		}
	}

	public virtual void onLogin()
	{
		this._connected = true;
		if (this._onLogin != null)
		{
			this._onLogin.DoCallback();
		}
		// Cleared even when it was already null, so a repeated service-ready event only sets
		// _connected.
		this._onLogin = null;
	}

	public virtual void onLoginFailed(string error)
	{
		if (this._onLoginFailed != null)
		{
			this._onLoginFailed.DoCallback();
		}
		this._onLoginFailed = null;
	}

	public virtual void onNewGame()
	{
	}

	//*achievements
	public virtual bool getconnected()
	{
		return this._connected;
	}
	public virtual bool getloggedIn()
	{
		return this._connected;
	}
	public virtual string getnameOfSystem()
	{
		return "GameCircle";
	}
	public virtual void bestowAchievement(MetaExternalAchievement m)
	{
		// Trace: bestowing A with nothing pending makes A pending, while B bestowed next waits in
		// the queue. onAchSuccess or onAchError then makes B pending, and the following one sets
		// pending back to null.
		this._achievementsQueue.push(m);
		if (this._pendingAch == null)
		{
			this.nextAch();
		}
	}	

	public virtual void nextAch()
	{
		if (this._achievementsQueue.length > 0)
		{
			this._pendingAch = (this._achievementsQueue.shift() as MetaExternalAchievement);
			return;
		}		
		this._pendingAch = null;
	}

	public virtual void onAchSuccess()
	{
		this.nextAch();
	}

	public virtual void onAchError()
	{
		this.nextAch();
	}

	public virtual void ShowAchievement()
	{
	}

	// *HIGHSCORES
	public virtual void SendScore(int score, object extra, MetaExternalScoreboard m)
	{
		// The int score is widened to long for the API.
		GameCircle.submitScore(m.idBoardGameCircle, (long)score);
	}

	public virtual void SendLevel(int level, object extra)
	{
	}

	public virtual void ShowHighscore(MetaExternalScoreboard m)
	{
		GameCircle.showLeaderboardsOverlay();
		Debug.Log("Game Circle ShowHighscore");
	}
	
	public virtual bool getcanShowHighscore()
	{
		return true;
	}
}
