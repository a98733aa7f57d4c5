/*
 * Coins are LItems that, unless standAlone, move their spawn chance into probilityCoin, zero
 * probility, and start hidden.
 */
using UnityEngine;

public class Coins : LItem {
    public bool standAlone = false;// 是不是必须生成的，应该算是一个特殊coins了

    public override void Init() {
        base.Init();

        if (!standAlone) {
            configration.probilityCoin = configration.probility;    // noted: 要先保存coins的几率 后面才能保持
            configration.probility = 0;
        }

        gameObject.SetActiveRecursively(false); 
    }
}
