using UnityEngine;

/// <summary>
/// 角色转弯相关参数
/// </summary>
[System.Serializable]
public class CornerVariables
{
	/// <summary>
	/// 是否到达了弯道
	/// </summary>
    [System.NonSerialized]
    public bool IsEnterCorner = false;
	/// <summary>
	/// 是否结束了弯道
	/// </summary>
    [System.NonSerialized]
    public bool IsEndCorner = false;
	/// <summary>
	/// 弯道前进方向
	/// </summary>
    [System.NonSerialized]
    public Vector3 CornerForward = Vector3.zero;
	/// <summary>
	/// 向量 人和弯道的中点
	/// </summary>
    [System.NonSerialized]
    public Vector3 CornerToOther = Vector3.zero;
	/// <summary>
	/// 如果不转弯计算得到的转弯方向
	/// </summary>
    [System.NonSerialized]
    public Vector3 NewCornerMoveDirection = Vector3.zero;
	/// <summary>
	/// 转弯速度
	/// </summary>
    public float SmoothSpeed = 3F;
	/// <summary>
	/// 当前所处第几个弯道
	/// </summary>
	[System.NonSerialized]
	public int CornerIndex = 0;
}
