/*
 * Drives the game state and raises the static game events. LoadGameScene sets the stage type, sets
 * PreStart, fires OnInitNewGame, then starts the game. A run ends either through the character's
 * Dead state or through LevelCompleted: the state is set, OnGameEnded fires, the EndGame scene
 * load is requested and the ad timer is checked, and then the specific end event fires. Pause and
 * freeze work on Time.timeScale, with an optional faded change run as a coroutine.
 */
using System;
using UnityEngine;
using System.Collections;
using MMUnityLibrary;

public class GameManager : MonoBehaviour 
{
	private static GameManager _instance;
	public GameStateEnum CurGameState;
	public StageTypeEnum CurStageType;
	/// <summary>
	/// Holds the running fade coroutine so a later SetTimeScale call can stop it.
	/// </summary>
	IEnumerator _timeScaleFadeCoroutine;
	
	#region Events
	
	public static Action OnInitNewGame;
	public static Action OnGameStarted;
	public static Action OnGameEnded;
	public static Action OnLevelCompleted;
	public static Action OnGameOver;
	public static Action OnGamePaused;
	public static Action OnGameUnpaused;
	public static Action OnGameFreezed;
	public static Action OnGameUnfreezed;

	#endregion
		
	#region Set Get Methods

	public static GameManager Instance 
	{
		get {return _instance;}
	}

	#endregion
	
	#region Events Fire
	
	private void FireOnInitNewGame()
	{
		if (OnInitNewGame != null) OnInitNewGame();
	}
	
	private void FireOnGameStarted()
	{
		if (OnGameStarted != null) OnGameStarted();	
	}
	
	private void FireOnGameEnded()
	{
		if (OnGameEnded != null) OnGameEnded();		
	}

	private void FireOnLevelCompleted()
	{
		if (OnLevelCompleted != null) OnLevelCompleted();	
	}
	
	private void FireOnGameOver()
	{
		if (OnGameOver != null) OnGameOver();	
	}
	
	private void FireOnGamePaused()
	{
		if (OnGamePaused != null) OnGamePaused();			
	}
	private void FireOnGameUnPaused()
	{
		if (OnGameUnpaused != null) OnGameUnpaused();	
	}
	
	private void FireOnGameFreezed()
	{
		if (OnGameFreezed != null) OnGameFreezed();		
	}
	private void FireOnGameUnFreezed()
	{
		if (OnGameUnfreezed != null) OnGameUnfreezed();		
	}
	
	#endregion
		
	#region Unity API

	private void Awake()
	{
		_instance = this;
		StartListeningEvents();
	}
	
	private void OnDestroy()
	{
		_instance = null;
		FinishListeningEvents();
	}
	
	#endregion
	
	#region Local Methods

	private void StartListeningEvents()
	{
		CharacterMain.OnStateChanged += OnCharacterStateChanged;
	}
	
	private void FinishListeningEvents()
	{
		CharacterMain.OnStateChanged -= OnCharacterStateChanged;
	}
	
	public void LoadGameScene()
	{
		CurStageType = StageTypeEnum.Default;
		InitNewGame();
	}
	
	private void InitNewGame()
	{
		CurGameState = GameStateEnum.PreStart;
		FireOnInitNewGame();

		// OnInitNewGame handlers see PreStart; the move to Continue happens in the same call.
		StartGame();
	}

	private void OnCharacterStateChanged(CharacterState charState)
	{
		if(charState == CharacterState.Dead)
		{
			GameOver();
		}
	}
	
	public void StartGame()
	{		
		// The event fires before the state changes, so OnGameStarted handlers still see PreStart.
		FireOnGameStarted();
		CurGameState = GameStateEnum.Continue;
	}
	
	private void GameOver()
	{
		CurGameState = GameStateEnum.GameOver;
		// OnGameEnded handlers, such as the one that stops running, run before OnGameOver
		// handlers, though the state is already GameOver.
		GameEnded();
		FireOnGameOver();
	}
	
	public void LevelCompleted()
	{
		CurGameState = GameStateEnum.Completed;
		GameEnded();
		FireOnLevelCompleted();
	}
	
	private void GameEnded()
	{
		FireOnGameEnded();
		// The scene load is requested before the OnGameOver or OnLevelCompleted handlers run.
		MMSceneManager.Instance.LoadScene(SceneEnum.EndGame);
		HeyzapAdManager.Instance.CheckTimerToShowNextAd();
	}
		
	/// <summary>
	/// Passes the frame on to the character; CharacterMain.Instance must be non-null.
	/// </summary>
	public void UpdateFrame()
	{
		CharacterMain.Instance.UpdateFrame();
	}
	
	#endregion
	
	#region Game Pause
	
	public void PauseGame()
	{
		// Unlike FreezeGame, pausing also changes CurGameState, so a freeze alone leaves the state
		// as it was.
		CurGameState = GameStateEnum.Pause;
		FreezeGame();	
		FireOnGamePaused();	
	}
	
	public void FreezeGame()
	{
		SetTimeScale(0.00001f);
		FireOnGameFreezed();
	}
	
	public void UnPauseGame()
	{
		CurGameState = GameStateEnum.Continue;
		UnfreezeGame();	
		FireOnGameUnPaused();	
	}
	
	public void UnfreezeGame()
	{
		ResetTimeScale();
		FireOnGameUnFreezed();
	}
	
	public void SetTimeScale(float timeScale, bool fadeTransition = false)
	{
		if(_timeScaleFadeCoroutine != null)
		{
			// Stops a fade in progress so it cannot keep writing Time.timeScale after this call.
			StopCoroutine(_timeScaleFadeCoroutine);
		}
		
		if(fadeTransition)
		{
			_timeScaleFadeCoroutine = ChangeTimeScale(timeScale);
			StartCoroutine(_timeScaleFadeCoroutine);
		} else {
			Time.timeScale = timeScale;
		}
	}
	
	private IEnumerator ChangeTimeScale(float timeScale)
	{		
		// The fade starts from the current scale. Going from 1 to 0.2 at 60 fps takes about 0.8 /
		// 0.0167, or roughly 48 frames.
		float newTimeScale = Time.timeScale;
		
		if(Time.timeScale > timeScale)
		{
			
			while (Time.timeScale > timeScale)
			{
				// Steps follow real time, so they keep their size whatever the scale: about 0.0167
				// at 60 fps. The last step stops on the target.
				newTimeScale = Mathf.Max(newTimeScale - Time.unscaledDeltaTime, timeScale);
				Time.timeScale = newTimeScale;
				yield return null;

			}
		} else {
			// When the scale already equals the target, both loops are skipped and the scale is
			// written back unchanged.
			while (Time.timeScale < timeScale)
			{				
				newTimeScale = Mathf.Min(newTimeScale + Time.unscaledDeltaTime, timeScale);
				Time.timeScale = newTimeScale;
				yield return null;
			}
		}
		
		Time.timeScale = newTimeScale;
		// Clears the reference once the fade finishes, so the next SetTimeScale call has nothing
		// to stop.
		_timeScaleFadeCoroutine = null;
	}
	
	public void ResetTimeScale()
	{
		// The reset is immediate, not faded, and it also stops any fade in progress.
		SetTimeScale(1);
	}
	#endregion
}
