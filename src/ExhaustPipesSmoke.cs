/*
 * Switches a car's exhaust particle emitters between three smoke modes. Setting TYPE applies size
 * and lifetime ranges to every emitter, or disables them all for TYPE_NULL; Start always sets
 * TYPE_NULL.
 */
using UnityEngine;

public class ExhaustPipesSmoke : MonoBehaviour {
    public const int TYPE_WALK = 1;		//车速度为15	 暂时 因为车速已经是29了
    public const int TYPE_RUN = 2;		//车速度为25
    public const int TYPE_NULL = 3;		//无车 或 车速很慢
    public ParticleEmitter[] CarExhaustPipes;
    /// <summary>
    /// Starts as TYPE_WALK so the TYPE_NULL set in Start differs and actually disables the
    /// emitters.
    /// </summary>
    private int m_type = TYPE_WALK;
    
	// Use this for initialization
    void Start () {
        if (CarExhaustPipes.Length == 0) {
            TYPE = TYPE_NULL;
        }
        else {
            TYPE = TYPE_NULL;
        }
    }
	
	// Update is called once per frame
	void Update () {
	    
	}

    public int TYPE {
        set {
            // Setting the current mode again does nothing, and with no emitters m_type never
            // changes.
            if (m_type == value || CarExhaustPipes.Length == 0) return;
            m_type = value;

            switch (m_type) {
                // Running smoke is about three times the walking size (0.1–0.2 against 0.05–0.07)
                // and lives longer (0.5–0.8 against 0.2–0.3).
                case TYPE_RUN:
                    foreach (ParticleEmitter p in CarExhaustPipes) {
                        p.enabled = true;

                        p.minSize = 0.1f;				//跑的时候烟变大
                        p.maxSize = 0.2f;

                        p.minEnergy = 0.5f;
                        p.maxEnergy = 0.8f;
                    }

                    break;
                case TYPE_WALK:
                    foreach (ParticleEmitter p in CarExhaustPipes) {
                        p.enabled = true;

                        p.minSize = 0.05f;				//走的时候变小
                        p.maxSize = 0.07f;

                        p.minEnergy = 0.2f;
                        p.maxEnergy = 0.3f;
                    }
                    break;
                case TYPE_NULL:
                    foreach (ParticleEmitter p in CarExhaustPipes) {
                        p.enabled = false;
                    }
                    break;
                default:
                    break;
            }

        }
    }
}
