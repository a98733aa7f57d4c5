using UnityEngine;

/// <summary>
/// Obstacle trigger that costs a life or ends the run.
/// </summary>
public class LColliderBarrier : MonoBehaviour {
    /// <summary>
    /// Static, so one death blocks every barrier until something resets it.
    /// </summary>
    public static bool heroIsDead = false;

    public GameObject shouldBeRecursivedObject;
	// Use this for initialization
	void Start () {
	
	}
	/// <summary>
	/// 碰撞检测, 
	/// </summary>
	/// <param name="other"></param>
    void OnTriggerEnter(Collider other) {
        // Hits are ignored unless the rocket flight is over.
        if (!RocketManager.instance.TestState(RocketManager.ST_OVER)) {
            return;
        }

        if (!heroIsDead) {
            CharacterControl.instance.m_IsAlive = false;

            CharacterControl player = CharacterControl.instance;
            bool isInAccer = player.IsInMeters(player.m_GameManager.PlayerVarManager.AccelerVar.LastAccelerMeters, player.m_GameManager.PlayerVarManager.AccelerVar.AccelerMeters);
            bool isInProtect = player.IsInMeters(player.m_GameManager.PlayerVarManager.ProtectVar.LastProtectMeters, player.m_GameManager.PlayerVarManager.ProtectVar.ProtectMeters);
            // Inside the boost or shield range no life is lost and the hero recovers below.
            bool canNoPunish = isInAccer || isInProtect;
            if (!canNoPunish) {
                PlayerVar.Life--;
            }

            GameGUIManager.instance.ShowGameLife(PlayerVar.Life);

            // Death happens when out of lives; otherwise the player recovers and the obstacle is
            // cleared.
            if (PlayerVar.Life < 1) {
                heroIsDead = true;
                player.HitBarrierToDead();  
                
            }
            else {
                PropMagnet.target.CloseThis();

                GameObject go = GameObject.Find("Player");
                if (go) {
                    player.HitBarrierToAlive();
                    if (shouldBeRecursivedObject == null) {
                        gameObject.SetActiveRecursively(false);
                    }
                    else if (shouldBeRecursivedObject.name == "Train") {
                        shouldBeRecursivedObject.GetComponent<MyTrain>().setPosInit();
                    }
                    else {
                        shouldBeRecursivedObject.SetActiveRecursively(false);
                    }
                }
            }
        }
    }
}
