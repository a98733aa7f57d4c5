/*
 * When anything carrying CharacterControl enters this trigger, the LRoadManager on the
 * LandsManager object advances to the next road.
 */
using UnityEngine;

public class LColliderRoadEnter : MonoBehaviour {
	// Use this for initialization
	void Start () {
        
	}
	// 碰撞检测, 
	/// <param name="other"></param>
    void OnTriggerEnter(Collider other) {
        CharacterControl hero = other.gameObject.GetComponent<CharacterControl>();

        if (hero != null) {
            GameObject.Find("LandsManager").GetComponent<LRoadManager>().NextRoad();
        }
    }
}
