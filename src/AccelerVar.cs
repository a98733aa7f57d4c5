using UnityEngine;

/// <summary>
/// 角色加速参数
/// </summary>
[System.Serializable]
public class AccelerVar
{
    /// <summary>
    /// This starts at -50, not 0, the same default every "last" field in these classes uses.
    /// </summary>
    [System.NonSerialized]
    public float LastAccelerMeters = -50F;
	/// <summary>
	/// 加速持续米数
	/// </summary>
	[System.NonSerialized]
    public float AccelerMeters = 5F;
	/// <summary>
	/// 加速比率
	/// </summary>
    public float AccelerRate = 1.5F;
	/// <summary>
	/// 当前的加速比率用于进行插值
	/// </summary>
    [System.NonSerialized]
    public float CurrentAccelerRate = 1F;

}
