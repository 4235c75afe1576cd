/*
 * Names Unity layer indices; each member's value is its layer number.
 */
using UnityEngine;

public enum LayerEnum
{
    Character = 8,
    EnemyInput = 9,
    Enemy = 10,
    Collectible = 11
}
