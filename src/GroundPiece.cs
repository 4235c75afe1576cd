/*
 * Ground segment type that adds no members to SpawnableBase.
 */
using UnityEngine;

public class GroundPiece : SpawnableBase
{
}
