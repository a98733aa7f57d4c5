using System.Collections;
using UnityEngine;

/// <summary>
/// Drives one car (each of the three has one): forward at the car speed, steering, jumping and
/// landing, and the run's coins, meters and score. The enabled car is the static instance.
/// </summary>
public class CharacterControl : MonoBehaviour
{
    public static CharacterControl instance;

    public GameManager m_GameManager;
    public bool m_IsAlive = false;
    /// <summary>
    /// PropMagnet must hold the car's magnet effect with its LPlayerMaglet.
    /// </summary>
    public PlayerEffect PlayerEffectVar = new PlayerEffect();

    int m_Coins = 0;
    float m_Score = 0;
    float m_Meters = 0;
    /// <summary>
    /// The road height, taken when a run starts; the car never goes below it.
    /// </summary>
    float m_GroundY = 0;

    void OnEnable()
    {
        instance = this;
        m_GameManager = Camera.main.GetComponent<GameManager>();
        MyCoin.target = gameObject;
        PropMagnet.target = PlayerEffectVar.PropMagnet.GetComponent<LPlayerMaglet>();
    }

    void Update()
    {
        ExhaustPipesSmoke smoke = GetComponent<ExhaustPipesSmoke>();
        if (!m_IsAlive)
        {
            smoke.TYPE = ExhaustPipesSmoke.TYPE_NULL;
            return;
        }
        smoke.TYPE = PlayerVar.MoveSpeed >= 25 ? ExhaustPipesSmoke.TYPE_RUN : ExhaustPipesSmoke.TYPE_WALK;

        PlayerVar pv = m_GameManager.PlayerVarManager;
        float dt = Time.deltaTime;
        float forward = PlayerVar.MoveSpeed * dt;

        Vector3 pos = transform.position;
        pos.z += forward;
        pos.x += Input.GetAxis("Horizontal") * pv.HorizontalSpeed * GlobalVariables.SensitivityValue * dt;

        if (Input.GetButtonDown("Jump") && IsGrounded())
        {
            JumpUpBegin();
        }

        // While the rocket flies RocketManager sets the vertical speed itself, so gravity only
        // pulls once it is over.
        if (RocketManager.instance.TestState(RocketManager.ST_OVER))
        {
            pv.JumpGlideVar.VerticalSpeed -= JumpGlideVar.Gravity * dt;
        }

        float y = pos.y + pv.JumpGlideVar.VerticalSpeed * dt;
        if (y <= m_GroundY)
        {
            // Landing: only a car that was in the air plays the landing animation.
            if (pos.y > m_GroundY + 0.01f)
            {
                StartCoroutine(PlayDownGroundAni());
            }
            y = m_GroundY;
            pv.JumpGlideVar.VerticalSpeed = 0;
        }
        pos.y = y;
        transform.position = pos;

        m_Meters += forward;
        m_Score = m_Meters * pv.ScoreAddRate;
        GameGUIManager.instance.ShowGameScore((int)m_Score);
        GameGUIManager.instance.ShowGameMeter(m_Meters);
    }

    /// <summary>
    /// Jumps to JumpHeight under the car's gravity.
    /// </summary>
    public void JumpUpBegin()
    {
        PlayerVar pv = m_GameManager.PlayerVarManager;
        pv.JumpGlideVar.VerticalSpeed = Mathf.Sqrt(2 * pv.JumpGlideVar.JumpHeight * JumpGlideVar.Gravity);
        animation.Play(pv.JumpPoseAnimation.name);
        GameAudioControler.instance.JumpAudio.Play();
    }

    /// <summary>
    /// The landing animation, then back to the run animation unless the car has left the ground
    /// or the run again.
    /// </summary>
    IEnumerator PlayDownGroundAni()
    {
        animation.Play(m_GameManager.PlayerVarManager.DownGroundAnimation.name);
        yield return new WaitForSeconds(0.3f);
        if (m_IsAlive && IsGrounded())
        {
            animation.Play(m_GameManager.PlayerVarManager.RunAnimation.name);
        }
    }

    /// <summary>
    /// On the ground and not rising.
    /// </summary>
    public bool IsGrounded()
    {
        return transform.position.y <= m_GroundY + 0.01f && m_GameManager.PlayerVarManager.JumpGlideVar.VerticalSpeed <= 0;
    }

    public bool IsAlive()
    {
        return m_IsAlive;
    }

    /// <summary>
    /// True while less than timeout seconds have passed since last.
    /// </summary>
    public static bool IsInTime(float last, float timeout)
    {
        return Time.time - last < timeout;
    }

    /// <summary>
    /// True while the run has gone less than meters since last.
    /// </summary>
    public bool IsInMeters(float last, float meters)
    {
        return m_Meters - last < meters;
    }

    public void EatCoin(int value)
    {
        m_Coins += value;
        GameGUIManager.instance.ShowGameGold(m_Coins);
        GameAudioControler.instance.HitGoldAudio.Play();
    }

    /// <summary>
    /// A new run: no coins, score or meters, and the ground is where the car stands now.
    /// </summary>
    public void ResetCoinsGameRun()
    {
        m_Coins = 0;
        m_Score = 0;
        m_Meters = 0;
        m_GroundY = transform.position.y;
        m_GameManager.PlayerVarManager.JumpGlideVar.VerticalSpeed = 0;
    }

    /// <summary>
    /// A hit with lives left: GameManager.PlayerResume resets the animation and starts the revive
    /// countdown.
    /// </summary>
    public void HitBarrierToAlive()
    {
        StartCoroutine(m_GameManager.PlayerResume(0.5f, this));
    }

    /// <summary>
    /// The last hit: the car falls, the engine stops and the result screen follows.
    /// </summary>
    public void HitBarrierToDead()
    {
        PlayerVar pv = m_GameManager.PlayerVarManager;
        animation.Play(pv.RunDeadAnimation.name);
        GameAudioControler.instance.DeadAudio.Play();
        GameAudioControler.instance.PauseEngin();
        pv.Lap = LRoadManager.CurLap + 1;
        m_GameManager.StartCoroutine(m_GameManager.GameResultAction((int)m_Score, (int)m_Meters, m_Coins, pv.Lap, 1.5f));
    }

    public void ResetAnimationAfterDieed()
    {
        PlayerVar pv = m_GameManager.PlayerVarManager;
        animation.Play(pv.WaitAnimation.name);
        pv.JumpGlideVar.VerticalSpeed = 0;
    }

    public void EatRocket()
    {
        // The pickup clip first: RocketManager's rise starts the flight clip.
        animation.Play(m_GameManager.PlayerVarManager.RocketAnimation.name);
        RocketManager.instance.Reset();
    }

    /// <summary>
    /// The rocket's end animation, then back to the run animation.
    /// </summary>
    public IEnumerator PlayEatRocketOverAni()
    {
        animation.Play(m_GameManager.PlayerVarManager.RocketEndAnimation.name);
        yield return new WaitForSeconds(0.5f);
        animation.Play(m_GameManager.PlayerVarManager.RunAnimation.name);
    }
}
