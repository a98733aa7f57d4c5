using UnityEngine;

/// <summary>
/// Turn state kept in TurnVar; a run starts with None.
/// </summary>
public enum PlayerTurnState
{
    None
}
