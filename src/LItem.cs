/*
 * Base for spawnable level items whose spawn chance depends on the lap. Init computes the chance
 * and hides the item. Create shows it, sorts its coin sets by priority and rolls once to spawn at
 * most one of them.
 */
using UnityEngine;

public class LItem : MonoBehaviour {
    [System.Serializable]
    public class ItemConfiguration {
        public int priority = 0;
        [HideInInspector]
        public float probility = 0;

        [HideInInspector]
        public float probilityCoin = 0;

        // 几率设置公式probility  = a + b * (curLap - 1)
        public int a = 0;
        public float b = 0;
        public float[] offset = new float[4];

        public void init() {
            RefreshProbility();
        }

        public void RefreshProbility() {
            // E.g. a 100 and b 50 on lap 3 give 200 out of the 0–1000 roll range.
            probility = a + b * (LRoadManager.CurLap - 1);
        }
    }

    public Coins[] coins;
    public ItemConfiguration configration = new ItemConfiguration();

    public virtual void Init() {
        configration.init();
        gameObject.SetActiveRecursively(false);
    }

    public virtual void Create() {
        gameObject.SetActiveRecursively(true);
      
        GradeDown();

        float totalProbility = 0;
        // Cumulative roll: coin chances are summed in priority order and the first whose running
        // sum reaches the roll is created; if the sum never reaches it, no coins appear.
        int ram = Random.Range(0, 1001);
        foreach (Coins item in coins) {
            totalProbility += item.configration.probilityCoin;
            if (totalProbility >= ram) {
                item.Create();
                return;
            }
        }
    }

    private void GradeDown() {
        int num = coins.Length;
        if (num <= 1) {
            return;
        }

        // Exchange sort that leaves the coin sets in descending priority, so higher priorities are
        // tried first.
        for (int index = num-1; index >= 0; index--) {
            for (int j = index - 1; j >= 0; j--) {
                if (coins[index].configration.priority > coins[j].configration.priority) {
                    Coins tmp = coins[j];
                    coins[j] = coins[index];
                    coins[index] = tmp;
                }
            }            
        }

    }


}
