using UnityEngine;

/// <summary>
///  角色转弯参数
/// </summary>
public class TurnVar
{
	/// <summary>
	/// 是否到达了Ready状态
	/// </summary>
    public bool IsEnterReadyTurn = false;
	/// <summary>
	/// 当前转弯状态
	/// </summary>
    public PlayerTurnState CurrentTrunState = PlayerTurnState.None;
	/// <summary>
	/// 是否到达了转弯状态
	/// </summary>
	public bool IsEnterTurn = false;
}
