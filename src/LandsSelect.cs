/*
 * Pool of road segments kept as children.
 */
using UnityEngine;

public class LandsSelect : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
		foreach(Transform t in transform)
        {
        }
	}

	// Update is called once per frame
	void Update () {
	
	}
    /// <summary>
    /// Hands out the first child whose RoadSetting is not visible, reactivating its LPoints and
    /// marking it visible; null when all are in use.
    /// </summary>
    public RoadSetting getOneNotBeUsing()
    {
        foreach(Transform t in transform)
        {
            RoadSetting rs = t.gameObject.GetComponent<RoadSetting>();
            if (!rs.visible)
            {
                t.transform.FindChild("LPoints").gameObject.SetActiveRecursively(true);
                rs.visible = true;
                return rs;
            }
        }
        return null;
    }
}
