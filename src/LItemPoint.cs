/*
 * Spawn point that creates at most one of its child items. createAllNeaded runs Init on every
 * child LItem, sorts them by descending priority, then draws once.
 */
using UnityEngine;

public class LItemPoint : MonoBehaviour {
    private LItem[] items;
	// Use this for initialization
	void Start () {
	    
	}

    public void createAllNeaded() {
        InitItems();
        GradeDown();
        Create();
    }

    void Create() {
        float totalProbility = 0;
        int ram = Random.Range(0, 1001);
        foreach (LItem item in items) {
            totalProbility += item.configration.probility;           
            // E.g. chances 300 and 400: a roll of 250 picks the first, 600 the second, and 900
            // neither.
            if (totalProbility >= ram) {           
                item.Create();
                return;
            }
        }
    }

    private void InitItems() {
        int num = transform.childCount;
        items = new LItem[num];
        for(int i = 0; i < num; i++) {
            // Every child must carry an LItem.
            items[i] = transform.GetChild(i).GetComponent<LItem>();
            items[i].Init();
        }
    }

    private void GradeDown() {
        int num = items.Length;
        if (num <= 1) {
            return;
        }

        // Swaps whenever a later item outranks an earlier one, leaving the array in descending
        // priority.
        for (int index = num - 1; index >= 0; index--) {
            for (int j = index - 1; j >= 0; j--) {
                if (items[index].configration.priority > items[j].configration.priority) {
                    LItem tmp = items[j];
                    items[j] = items[index];
                    items[index] = tmp;
                }
            }
        }

    }
}
