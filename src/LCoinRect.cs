/*
 * Arranges its child coins into a centred grid of rowNum by colNum, reusing the existing children
 * and hiding any left over.
 */
using UnityEngine;

public class LCoinRect : Coins {
    public int rowNum = 0;
    public int colNum = 0;

    public float gapX = 0.5f;
    public float gapZ = 0.7f;
    private float offsetY = 100f;
    public override void Create() {
        if (rowNum == 0 || colNum == 0) {
            return;
        }

        // Centred on x: colNum 3 and gapX 0.5 give -0.5, so the coins sit at -0.5, 0 and 0.5.
        float mostLeft = -(colNum - 1) * gapX * 0.5f;        // Noted : 最左边的一个点
        float mostBottom = -(rowNum - 1) * gapZ * 0.5f;        // Noted : 最底边的一个点

        gameObject.SetActiveRecursively(true);
        // Noted : 不断的复用
        int coinNum = transform.GetChildCount();
        Transform[] coins = new Transform[coinNum];
        int i = 0;

        foreach (Transform item in transform) {
            coins[i] = item;
            i++;
        }
        // 100 marks "not yet read"; the first child's local y is kept as the row height.
        if (offsetY == 100f) {
            offsetY = coins[0].transform.localPosition.y;// 为了动态设置高度, 这里在Create方法中记录下了初始化时的坐标
        }
        i = 0;

        // Rows advance in z by gapZ; the loop needs at least rowNum*colNum children.
        for (int r = 0; r < rowNum; r++) {
            Vector3 pose = new Vector3(mostLeft, offsetY, mostBottom);

            pose += new Vector3(0, 0, r * gapZ);

            for (int c = 0; c < colNum; c++) {
                coins[i].localPosition = pose;
                pose += new Vector3(gapX, 0f, 0f);
                i++;
            }       
        }

        // Children beyond the grid are hidden, e.g. 12 children in a 2 by 4 grid hide the last
        // four.
        for (; i < coinNum; i++) {
            coins[i].gameObject.SetActiveRecursively(false);
        } 
    }
}
