/*
 * Hides every land piece at startup and hands out unused pieces by land type. Start lifts each
 * piece in every group except "Start" 2000 units up and deactivates its "LPoints" children.
 * getLand maps a land name to a group and asks that group's LandsSelect for a free piece. getStart
 * returns the fixed start road.
 */
using UnityEngine;
using System.Collections.Generic;

public class ControlLands : MonoBehaviour {

	static Dictionary<string, int> bk;
	void Start () {
        InitAllLands();
	}
    
    /// <summary>
    /// 把场景中所有的地块都预先放置到可见区域之外
    /// </summary>
    void InitAllLands() {
        foreach (Transform item in transform) {
            // The "Start" group stays in place and active because the run begins on it.
            if (item.name == "Start") {
                item.gameObject.SetActiveRecursively(true);
                continue;
            }
            foreach (Transform child in item) {
                // Raising a piece by 2000 keeps it out of view without disabling it.
                child.transform.position += new Vector3(0, 2000, 0);

                foreach (Transform item3 in child) {
                    if (item3.name == "LPoints") {
                        item3.gameObject.SetActiveRecursively(false);
                    }
                }
            }
        }
    }

	void Update () {
	
	}

    public RoadSetting getLand(string name) {
        RoadSetting rs = null;
        // Unknown names fall through to default and return null, so callers must handle a missing
        // land.
        switch (name) {
            case "Land_city":
                rs = transform.FindChild("City").GetComponent<LandsSelect>().getOneNotBeUsing();
                break;
            case "Land_Factory":
                rs = transform.FindChild("Factory").GetComponent<LandsSelect>().getOneNotBeUsing();
                break;
            case "Land_gangkou":
                rs = transform.FindChild("GangKou").GetComponent<LandsSelect>().getOneNotBeUsing();
                break;
            case "Land_tielu":
                rs = transform.FindChild("TieLu").GetComponent<LandsSelect>().getOneNotBeUsing();
                break;
            case "Land_Tunnel":
                rs = transform.FindChild("Tunnel").GetComponent<LandsSelect>().getOneNotBeUsing();
                break;
            case "Land_yewai":
                rs = transform.FindChild("YeWai").GetComponent<LandsSelect>().getOneNotBeUsing();
                break;
            default:
                break;
        }
        return rs;
    }
    public GameObject getStart() {
        // 虽然第一段与其它内容不是同一段, 但它应至少有items要在开始时让赛车跑到它时能跑去... 
        GameObject startRoad = transform.FindChild("Start").FindChild("Land_Start").gameObject;
        return startRoad;
    }

}
