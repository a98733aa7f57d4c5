using UnityEngine;
using System.Xml.Serialization;
/// <summary>
/// 角色特效
/// </summary>
[System.Serializable]
public class PlayerEffect
{
	/// <summary>
	/// 滑翔烟雾
	/// </summary>
    public GameObject GlideSmook;
	/// <summary>
	/// 吃到金币烟雾
	/// </summary>
    public GameObject EatCoin;
	/// <summary>
	/// 吃到磁铁烟雾
	/// </summary>
    public GameObject PropMagnet;
	/// <summary>
	/// This blink flag is runtime only. It is not saved with the component and starts false on
	/// load.
	/// </summary>
	[System.NonSerialized]
    public bool MagnetBlinkState = false;
	/// <summary>
	/// 吃到保护罩特效
	/// </summary>
    public GameObject PropProtect;
	/// <summary>
	/// This is a runtime-only blink flag, like the magnet one.
	/// </summary>
	[System.NonSerialized]
    public bool ProtectBlinkState = false;
	/// <summary>
	/// 吃到火箭拖尾特效
	/// </summary>
    public TrailRenderer PropRocket;
	/// <summary>
	/// This is a runtime-only blink flag, like the magnet one.
	/// </summary>
	[System.NonSerialized]
    public bool RocketBlinkState = false;
}

/// <summary>
/// 角色跳跃与滑翔参数
/// </summary>
[System.Serializable]
public class JumpGlideVar
{
	/// <summary>
	/// 重力常数
	/// </summary>
    public static float Gravity = 20f;
	/// <summary>
	/// 跳跃高度
	/// </summary>
    public float JumpHeight = 3F;
	/// <summary>
	/// 滑翔持续时间
	/// </summary>
    public float GlideTimeout = 0.9F;
    /// <summary>
    /// The last glide time defaults to -50. It is NonSerialized, so inspector edits cannot change
    /// it.
    /// </summary>
    [System.NonSerialized]
    public float LastGlideTime = -50F;
	/// <summary>
	/// 当前垂直速度
	/// </summary>
    [System.NonSerialized]
    public float VerticalSpeed = 0F;
    
	/// <summary>
	/// 用于判断当前是否处于起跳状态
	/// </summary>
    [System.NonSerialized]
    public bool JumpingReachedApex = false;
    
	/// <summary>
	/// 跳跃动作播放的速度
	/// </summary>
    public float JumpAnimationSpeed = 1.15f;
	/// <summary>
	/// 滑翔动作播放速度
	/// </summary>
    public float GlideMaxAnimationSpeed = 1;
	/// <summary>
	/// 落地动作播放的速度
	/// </summary>
    public float LandAnimationSpeed = 1;
}
/// <summary>
/// 角色磁铁相关参数
/// </summary>
[System.Serializable]
public class MagnetVar
{
	/// <summary>
	/// 持续时间
	/// </summary>
    [System.NonSerialized]
    public float MagnetTimeOut = 0F;
    /// <summary>
    /// The last magnet time defaults to -50. MagnetTimeOut starts at 0 and is only set at runtime.
    /// </summary>
    [System.NonSerialized]
    public float LastMagnetTime = -50F;
}

/// <summary>
/// 角色保护罩相关参数
/// </summary>
[System.Serializable]
public class ProtectVar
{
	/// <summary>
	/// 保持状态米数
	/// </summary>
    [System.NonSerialized]
    public float ProtectMeters = 0F;
	/// <summary>
	/// 上次吃到保护罩的距离
	/// </summary>
    [System.NonSerialized]
    public float LastProtectMeters = -50F;
}
/// <summary>
/// 角色模型数据
/// </summary>
[System.Serializable]
public class PlayerVar
{
	/// <summary>
	/// 角色炫酷跑动作
	/// </summary>
    public AnimationClip RunAnimation;
	/// <summary>
	/// 角色跳跃动作
	/// </summary>
    public AnimationClip JumpPoseAnimation;
	/// <summary>
	/// 角色落地动作
	/// </summary>
    public AnimationClip DownGroundAnimation;
	/// <summary>
	/// 角色滑翔动作
	/// </summary>
    public AnimationClip GlideAnimation;
	/// <summary>
	/// 角色站立时死亡动作
	/// </summary>
    public AnimationClip StandDeadAnimation;
	/// <summary>
	/// 角色运动过程中死亡动作
	/// </summary>
    public AnimationClip RunDeadAnimation;
	/// <summary>
	/// 角色攻击动作
	/// </summary>
    public AnimationClip AttackAnimation;
	/// <summary>
	/// 角色在转弯过程中向左跑动作
	/// </summary>
    public AnimationClip RunLeftAnimation;
	/// <summary>
	/// 角色在转弯过程中向右跑动作
	/// </summary>
    public AnimationClip RunRightAnimation;
	/// <summary>
	/// 角色Ready状态动作
	/// </summary>
    public AnimationClip WaitAnimation;
	/// <summary>
	/// 角色Ready动作的启动动作
	/// </summary>
    public AnimationClip WaitStartAnimation;
	/// <summary>
	/// 角色起步动作
	/// </summary>
    public AnimationClip QiBuAnimation;
    /// <summary>
    /// These four extra action clips have no fixed role in these files.
    /// </summary>
    public AnimationClip ActionAnimation1;
    public AnimationClip ActionAnimation2;
    public AnimationClip ActionAnimation3;
    public AnimationClip ActionAnimation4;
	/// <summary>
	/// 角色吃到火箭道具后的氢气动作
	/// </summary>
    public AnimationClip RocketAnimation;
	/// <summary>
	/// 角色吃到火箭道具后的飞行动作
	/// </summary>
    public AnimationClip RocketFlyAnimation;
	/// <summary>
	/// 角色吃到火箭道具后的尾声动作
	/// </summary>
    public AnimationClip RocketEndAnimation;
    
	/// <summary>
	/// 第几次到达终点
	/// </summary>
    public int Lap = 1;
	/// <summary>
	/// 角色水平速度
	/// </summary>
    public float HorizontalSpeed = 15;

    /// <summary>
    /// These are static, so rocket speeds are shared by every PlayerVar and cannot be edited per
    /// instance in the inspector.
    /// </summary>
    public static float EatRocketVeticalSpeed = 10;
    public static float EatRocketHorozatalSpeed = 40;

    /// <summary>
    /// This is static, so the life count is shared and is not reset by creating a new PlayerVar.
    /// </summary>
    public static int Life = 3;

    /// <summary>
    /// This starts at 15, the same as PreMoveSpeed and HorizontalSpeed.
    /// </summary>
    public static float MoveSpeed = 15;

    public static float PreMoveSpeed = 15;
	

    /// <summary>
    /// TurnVar lacks System.Serializable, so Unity does not save it. It is rebuilt from this
    /// initializer each time.
    /// </summary>
    public TurnVar TurnVar = new TurnVar();
    /// <summary>
    /// The nested settings objects are created inline, so they are never null, even before Unity
    /// fills them in.
    /// </summary>
    public JumpGlideVar JumpGlideVar = new JumpGlideVar();
    public CornerVariables CornerVariable = new CornerVariables();
	
    public AccelerVar AccelerVar = new AccelerVar();
    public SlowVar SlowVar = new SlowVar();
	/// <summary>
	/// 角色得分倍数
	/// </summary>
    public int ScoreAddRate = 10; 	//1 time

    /// <summary>
    /// These hold runtime-only timers, since their fields are all NonSerialized.
    /// </summary>
    public MagnetVar MagnetVar = new MagnetVar();
    public ProtectVar ProtectVar = new ProtectVar();
	/// <summary>
	/// 上次攻击时间
	/// </summary>
    [System.NonSerialized]
    public float LastAttackTime = -50F;
	/// <summary>
	/// 攻击持续时间
	/// </summary>
    [System.NonSerialized]
    public float AttackTimeOut = 2F;

}
