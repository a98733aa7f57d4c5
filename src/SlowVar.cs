using UnityEngine;

/// <summary>
/// 角色减速参数
/// </summary>
[System.Serializable]
public class SlowVar
{
    /// <summary>
    /// The last slow-down time starts at -50, like the other last-time fields.
    /// </summary>
    [System.NonSerialized]
    public float LastSlowTime = -50F;
	/// <summary>
	/// 持续时间
	/// </summary>
	[System.NonSerialized]
    public float SlowTimeOut = 5F;
	/// <summary>
	/// 减速速率
	/// </summary>
    public float SlowRate = 0.5F;
}
