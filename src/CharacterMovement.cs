/*
 * Moves the character with a constant velocity along the Rigidbody's y axis. CharacterMain
 * subscribes it to scene and game-end events. Loading the main menu resets the speed to
 * InitRunSpeed, plays the walk sound and sets the character state to Running. The end of a game
 * stops both.
 */
using UnityEngine;
using MMUnityLibrary;

public class CharacterMovement : MonoBehaviour 
{
	private static CharacterMovement _instance;
	
	public Rigidbody Rigidbody;
	public float InitRunSpeed;
	public float MaxSpeed;

	public AudioSource WalkSound;
	
	private float _curRunSpeed;
	/// <summary>
	/// Only x and y are written here, so z stays at its default of 0.
	/// </summary>
	private Vector3 _runDirection;
	
	#region Set Get Methods
	
	public static CharacterMovement Instance 
	{
		get {return _instance;}
	}
	
	#endregion
	
	#region Unity API
	
	private void Awake()
	{
		_instance = this;
	}
	
	private void OnDestroy()
	{
		_instance = null;
	}
	
	#endregion
	
	#region Local Methods
	
	/// <summary>
	/// Called by CharacterMain rather than from this component's own Awake.
	/// </summary>
	public void StartListeningEvents()
	{
		MMSceneManager.OnSceneLoaded += OnMainMenuLoaded;
		GameManager.OnGameEnded += OnGameEnded;
	}
	
	public void FinishListeningEvents()
	{
		MMSceneManager.OnSceneLoaded -= OnMainMenuLoaded;
		GameManager.OnGameEnded -= OnGameEnded;
	}
	
	private void OnMainMenuLoaded(SceneEnum sceneEnum)
	{
		if(sceneEnum != SceneEnum.MainMenu)
			return;
		
		InitSpeed();
		StartRunning();
	}

	private void OnGameEnded()
	{
		StopRunning();
	}
	
	#endregion
	
	private void InitSpeed()
	{
		_curRunSpeed = InitRunSpeed;
	}
	
	public void StartRunning()
	{
		WalkSound.Play();
		SetVelocity(0f, _curRunSpeed);
		// Needs CharacterMain.Instance to exist; this also raises CharacterMain.OnStateChanged.
		CharacterMain.Instance.SetCharacterState(CharacterState.Running);
	}
	
	public void StopRunning()
	{
		WalkSound.Stop();
		SetVelocity(0, 0);
	}
	
	private void SetVelocity (float x, float y)
	{
		_runDirection.x = x;
		_runDirection.y = y;
		
		// Only y has an upper clamp. With MaxSpeed 8, a request of 9 applies 8, and negative
		// values pass unchanged.
		if(_runDirection.y > MaxSpeed)
		{
			_runDirection.y = MaxSpeed;
		}
		
		Rigidbody.velocity = _runDirection;
	}
	
	public void IncreaseRunSpeed(float amount)
	{
		// The stored speed is not clamped. With InitRunSpeed 5, MaxSpeed 8 and two increases of 2,
		// it stores 9 while applying 8, so a later increase of -1 still applies 8.
		_curRunSpeed += amount;
		
		SetVelocity(0, _curRunSpeed);
	}
}
