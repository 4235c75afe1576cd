using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

public class GroundManager : SpawnableManagerBase
{

    #region SINGLETON

    private static GroundManager _instance;

    public static GroundManager Instance
    {
        get { return _instance; }
    }

    #endregion

    #region PROPERTIES

    #region GENERAL PROPERITES

    public GameObject FirstGround;
    public Transform UpperLimitPH;
    public Transform BottomLimitPH;

    #endregion

    #region PRIVATE PROPERTIES
    private float _groundHeight;
    private float _topGroundY;
    #endregion

    #endregion


    #region MONOBEHAVIOURS

    protected override void Awake()
    {
        _instance = this;

        InitGround();

        base.Awake();

        StartListeningEvents();
    }

    private void OnDestroy()
    {
        _instance = null;

        FinishListeningEvents();
    }

    void Start ()
	{
        StartSpawnProgress();
    }

    #endregion


    #region EVENTS

    private void StartListeningEvents()
    {
        GameManager.OnInitNewGame += OnInitNewGame;
    }

    private void FinishListeningEvents()
    {
        GameManager.OnInitNewGame -= OnInitNewGame;
    }
    #endregion


    /// <summary>
    /// Size is taken from FirstGround's renderer, so all pieces are assumed to share its height.
    /// </summary>
    private void InitGround()
    {
        _topGroundY = FirstGround.transform.position.y;
        _groundHeight = FirstGround.GetComponent<Renderer>().bounds.size.y;
    }

    private void OnInitNewGame()
    {
        
    }

    #region CHECK PROGRESS

    /// <summary>
    /// Each frame fills the gap up to UpperLimitPH first, then retires pieces at or below
    /// BottomLimitPH, so a piece recycled this frame is only reused next frame.
    /// </summary>
    protected override IEnumerator CheckSpawnProgress()
    {
        while (true)
        {
            // Each spawn raises _topGroundY by one ground height; if the inactive pool is empty
            // SpawnSpawnable can't, so the rest waits for pieces retired in a later frame.
            while (_topGroundY < UpperLimitPH.position.y && _deactiveSpawnableList.Count > 0)
            {
                SpawnSpawnable();
            }

            CheckDeactivateGrounds();

            yield return null;
        }
    }

    private void CheckDeactivateGrounds()
    {
        // Iterates a copy because Deactivate moves the piece out of the active list.
        foreach (var ground in _activeSpawnableList.ToList())
        {
            if (ground.transform.position.y <= BottomLimitPH.position.y)
            {
                ground.Deactivate();
            }
        }
    }


    #endregion

    #region GROUND SPAWNING AND POSITIONING

    protected override void SpawnSpawnable()
    {
        if (_deactiveSpawnableList.Count == 0)
        {
            return;
        }

        // Picks a random inactive piece; NextInt's upper bound is exclusive.
        var index = Utilities.NextInt(0, _deactiveSpawnableList.Count);

        var newGround = _deactiveSpawnableList[index];

        var groundPos = GetSpawnPos ();

        AddToActiveList(newGround);

        newGround.Activate(groundPos);

        // AddToActiveList puts the piece at the tail of the active list, so _topGroundY follows
        // the newest piece.
        var lastPiece = _activeSpawnableList[_activeSpawnableList.Count - 1];
        lastPiece.transform.parent = transform;
        _topGroundY = lastPiece.transform.position.y;
    }

    /// <summary>
    /// Keeps FirstGround's x and z and stacks one height above the current top, e.g. top 4 and
    /// height 2 give y 6.
    /// </summary>
    protected override Vector3 GetSpawnPos ()
    {
        var groundPos = FirstGround.transform.position;
        groundPos.y = _topGroundY + _groundHeight;

        return groundPos;
    }

    #endregion


}
