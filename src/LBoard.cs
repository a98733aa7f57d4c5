/*
 * Lays out up to three board children in a row, using fewer as the lap count rises. Start gathers
 * the children in order and calls Create. Create picks one, two or three columns from
 * LRoadManager.CurLap, positions the boards it uses and parks and hides the rest.
 */
using UnityEngine;

public class LBoard : MonoBehaviour {
    private int rowNum = 1;
    public int colNum = 3;

    private float gapX = 1.4f;
    private float gapZ = 0.7f;

    /// <summary>
    /// Create uses all three entries, so the object needs three children.
    /// </summary>
    private Transform[] boards = new Transform[3];
	// Use this for initialization
	void Start () {
        int i = 0;
        foreach (Transform item in transform) {
            boards[i] = item;
            i++;
        }

        Create();
	}

    public void Create() {
        // rowNum is always 1 and colNum is overwritten below, so this only returns when colNum is
        // 0 at the moment Create is called.
        if (rowNum == 0 || colNum == 0) {
            return;
        }

        // Laps 1–2 give three boards, laps 3–4 two, and lap 5 and later one.
        if (LRoadManager.CurLap < 3) {
            colNum = 3;
        }
        else if (LRoadManager.CurLap < 5) {
            colNum = 2;
        }
        else {
            colNum = 1;
        }
// 这只是体现分布感的东西, 可以写死即可... 
        if (colNum == 1) {
            boards[0].transform.localPosition = new Vector3(0, 0, 0);
            // Unused boards are moved far away as well as deactivated.
            boards[1].transform.localPosition = new Vector3(1000, 1000, -1000);
            boards[2].transform.localPosition = new Vector3(1000, 1000, -1000);

            boards[0].gameObject.SetActiveRecursively(true);
            boards[1].gameObject.SetActiveRecursively(false);
            boards[2].gameObject.SetActiveRecursively(false);
        }
        else if (colNum == 2) {
            // Two boards sit symmetrically at -0.7 and 0.7, and three at 0 and ±gapX (±1.4).
            boards[0].transform.localPosition = new Vector3(-0.7f, 0, 0);
            boards[1].transform.localPosition = new Vector3(0.7f, 0, 0);
            boards[2].transform.localPosition = new Vector3(1000, 1000, -1000);

            boards[0].gameObject.SetActiveRecursively(true);
            boards[1].gameObject.SetActiveRecursively(true);
            boards[2].gameObject.SetActiveRecursively(false);
        }
        else {
            boards[0].transform.localPosition = new Vector3(0, 0, 0);
            boards[1].transform.localPosition = new Vector3(-gapX, 0, 0);
            boards[2].transform.localPosition = new Vector3(gapX, 0, 0);

            boards[0].gameObject.SetActiveRecursively(true);
            boards[1].gameObject.SetActiveRecursively(true);
            boards[2].gameObject.SetActiveRecursively(true);
        }
    }
}
