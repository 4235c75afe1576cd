/*
 * Moves the camera along Y only, easing it with SmoothDamp toward a target transform plus a
 * vertical offset, in a coroutine that steps once per physics update. Following starts when
 * MMSceneManager reports the MainMenu scene. That handler sets the target to the main character,
 * resets the offset and restarts the loop. The game-end event pauses the loop through _canFollow,
 * and PauseFollowing can resume it. The loop never moves the camera down, because CanFollowTarget
 * rejects any target point below the camera's current Y.
 */
using System.Collections;
using UnityEngine;

public class CameraFollow : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake and cleared in OnDestroy, so the last instance to wake is the one
    /// returned.
    /// </summary>
    private static CameraFollow _instance;
    public static CameraFollow Instance { get { return _instance; } }

    public Camera Camera;
    public float MaxCameraSpeed;
    public float DefaultFollowYOffset;
    public float FollowOffsetChangeSpeed;
    /// <summary>
    /// Shared by the follow loop and SnapToCharacter. It is reset to DefaultFollowYOffset on each
    /// MainMenu load and eased toward a new value by ChangeFollowOffsetSize.
    /// </summary>
    private float _curFollowYOffset;
    public float DampTime;

    private IEnumerator _followTargetRoutine;
    private IEnumerator _changeFollowOffsetRoutine;

    private Transform _targetTransform;

    /// <summary>
    /// The follow routine sets this to true as soon as it starts, so an earlier
    /// PauseFollowing(false) does not survive a MainMenu load.
    /// </summary>
    private bool _canFollow = false;

    #region MonoBehaviour 

    private void Awake()
    {
        _instance = this;
        // Both handlers subscribe to static events, so they must be removed in OnDestroy or the
        // events would keep calling this destroyed instance.
        StartListeningEvents();
    }

    private void OnDestroy()
    {
        _instance = null;
        FinishListeningEvents();
    }

    #endregion

    #region Events
    private void StartListeningEvents()
    {
        MMSceneManager.OnSceneLoaded += OnMainMenuLoaded;
        GameManager.OnGameEnded += OnGameEnded;
    }

    private void FinishListeningEvents()
    {
        MMSceneManager.OnSceneLoaded -= OnMainMenuLoaded;
        GameManager.OnGameEnded -= OnGameEnded;
    }

    private void OnMainMenuLoaded(SceneEnum sceneEnum)
    {
        if (sceneEnum != SceneEnum.MainMenu)
            return;

        SetTargetTransform(CharacterMain.Instance.transform);
        _curFollowYOffset = DefaultFollowYOffset;

        // The routine reads _targetTransform on every step, so SetTargetTransform changes the
        // target while it runs. A routine from an earlier MainMenu load is stopped first.
        if (_followTargetRoutine != null)
            StopCoroutine(_followTargetRoutine);
        _followTargetRoutine = FollowTargetTransform();
        StartCoroutine(_followTargetRoutine);
    }

    private void OnGameEnded()
    {
        // Only the gate changes; the routine keeps running, so PauseFollowing(true) resumes it
        // with its existing SmoothDamp velocity.
        PauseFollowing(false);
    }

    #endregion

    public void PauseFollowing(bool canFollow)
    {
        _canFollow = canFollow;
    }

    public void SetTargetTransform(Transform targetTransform)
    {
        _targetTransform = targetTransform;
    }

    private IEnumerator FollowTargetTransform()
    {
        _canFollow = true;
        // Kept across iterations as SmoothDamp's state, which makes the motion continue smoothly
        // between steps.
        Vector3 velocity = Vector3.zero;

        while (true)
        {
            if (_canFollow)
            {
                // X and Z are copied from the camera, so only height follows the target.
                Vector3 targetPos = transform.position;
                targetPos.y = _targetTransform.position.y;
                targetPos.y += _curFollowYOffset;

                // Example: camera at y 5, target at 3 with offset 1 gives 4, which is below 5, so
                // the camera holds still; a target at 6 gives 7, so it rises.
                if (CanFollowTarget(targetPos.y))
                {
                    transform.position = Vector3.SmoothDamp(transform.position, targetPos, ref velocity, DampTime, MaxCameraSpeed);
                }
            }

            yield return new WaitForFixedUpdate();
        }
    }

    /// <summary>
    /// Returns true when the heights are equal.
    /// </summary>
    private bool CanFollowTarget(float curTargetY)
    {
        if (transform.position.y > curTargetY)
            return false;

        return true;
    }

    /// <summary>
    /// Jumps at once using the character's Rigidbody position rather than its transform, and leaves
    /// the follow loop's velocity untouched.
    /// </summary>
    public void SnapToCharacter()
    {
        Vector3 targetPos = transform.position;
        targetPos.y = CharacterMain.Instance.MovementController.Rigidbody.position.y;
        targetPos.y += _curFollowYOffset;

        transform.position = targetPos;
    }

    private IEnumerator ChangeFollowOffsetSize(float targetOffset)
    {
        float distance = targetOffset - _curFollowYOffset;
        // FollowOffsetChangeSpeed works as a frame count: from 2 to 6 with a value of 20, the step
        // is 0.2 and the loop runs about 20 frames before snapping to 6.
        float step = distance / FollowOffsetChangeSpeed;
        while (Mathf.Abs(_curFollowYOffset - targetOffset) > 0.1f)
        {
            _curFollowYOffset += step;
            yield return new WaitForEndOfFrame();
        }

        _curFollowYOffset = targetOffset;
    }

    public IEnumerator MoveToPos(Vector3 targetPos, float dampTime)
    {
        float distance = float.PositiveInfinity;
        Vector3 velocity = Vector3.zero;
        // All three axes move, but the exit test checks Y distance only, and no speed cap is
        // passed to SmoothDamp.
        while (distance > 0.1f)
        {
            transform.position = Vector3.SmoothDamp(transform.position, targetPos, ref velocity, dampTime);
            distance = Mathf.Abs(transform.position.y - targetPos.y);
            yield return new WaitForFixedUpdate();
        }
    }
}
