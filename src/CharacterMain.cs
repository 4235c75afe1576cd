/*
 * Hub for the character's parts, kept as a static instance. Awake records it and subscribes both
 * its own handlers and those of the movement, battle and input controllers; OnDestroy clears the
 * instance and removes them all. Game events are passed on: a new game goes to battle, game over
 * goes to battle and chain, and a main-menu load or skin change goes to the animator.
 * SetCharacterState stores the state and raises OnStateChanged, and GameManager answers Dead with
 * game over.
 */
using System;
using UnityEngine;
using MMUnityLibrary;

public class CharacterMain : MonoBehaviour 
{
	/// <summary>
	/// Whichever instance runs Awake last becomes the instance, and OnDestroy nulls it.
	/// </summary>
	private static CharacterMain _instance;

	public CharacterMovement MovementController;
	public CharacterBattle BattleController;
	public CharacterInput InputController;
	public CharacterChainController ChainController;
	public CharacterAnimator Animator;

	private CharacterState _curState;
	
	#region Events
	
	/// <summary>
	/// Static, so handlers belong to the type. It fires on every SetCharacterState call, even when
	/// the state has not changed.
	/// </summary>
	public static Action<CharacterState> OnStateChanged;
	
	#endregion
		
	#region Set Get Methods
	
	public static CharacterMain Instance 
	{
		get {return _instance;}
	}
	
	public CharacterState CurState
	{
		get {return _curState;}
	}
	
	#endregion
	
	#region Events Fire
	
	private void FireOnStateChanged()
	{
		if (OnStateChanged != null) OnStateChanged(_curState);
	}
	
	#endregion
	
	#region Unity API
	
	private void Awake()
	{
		_instance = this;
		// MovementController, BattleController and InputController must be assigned by now,
		// because StartListeningEvents calls into each of them.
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
		CharacterSkinManager.OnNewSkinSelected += OnSkinChanged;
		MMSceneManager.OnSceneLoaded += OnMainMenuLoaded;
		GameManager.OnInitNewGame += OnInitNewGame;
		GameManager.OnGameStarted += OnGameStarted;
		GameManager.OnGameEnded += OnGameEnded;
		GameManager.OnGameOver += OnGameOver;
		
		MovementController.StartListeningEvents();
		BattleController.StartListeningEvents();
		InputController.StartListeningEvents();
	}
	
	private void FinishListeningEvents()
	{
		CharacterSkinManager.OnNewSkinSelected -= OnSkinChanged;
		MMSceneManager.OnSceneLoaded -= OnMainMenuLoaded;
		GameManager.OnInitNewGame -= OnInitNewGame;
		GameManager.OnGameStarted -= OnGameStarted;
		GameManager.OnGameEnded -= OnGameEnded;
		GameManager.OnGameOver -= OnGameOver;
		
		MovementController.FinishListeningEvents();
		BattleController.FinishListeningEvents();
		InputController.FinishListeningEvents();
	}
	
	private void OnSkinChanged(CharacterSkinInfoHolder obj)
	{
		// The selected skin is ignored. A skin change reuses the same animator refresh as loading
		// the main menu.
		Animator.OnMainMenuLoaded();
	}

	private void OnMainMenuLoaded(SceneEnum sceneEnum)
	{
		if(sceneEnum != SceneEnum.MainMenu)
			return;
		
		Animator.OnMainMenuLoaded();
	}

	
	private void OnInitNewGame()
	{
		BattleController.OnInitNewGame();
	}
	
	private void OnGameStarted()
	{
	}
	
	private void OnGameEnded()
	{
	}
	
	private void OnGameOver()
	{
		BattleController.OnGameOver();
		ChainController.OnGameOver();
	}
	
	public void SetCharacterState(CharacterState state)
	{
		_curState = state;
		// The event is raised after the field is set, so handlers that read CurState see the new
		// value.
		FireOnStateChanged();
	}
	
	public void UpdateFrame()
	{
		// Called from GameManager.UpdateFrame; battle is updated before chain.
		BattleController.UpdateFrame();
		ChainController.UpdateFrame();
	}
	
	#endregion
}
