/*
 * Rebuilds a road's items by calling createAllNeaded on each direct child's LItemPoint.
 */
using UnityEngine;
public class LPoint : MonoBehaviour {

    public void ResetAllItems()
    {
        foreach(Transform t in transform)
        {
            t.GetComponent<LItemPoint>().createAllNeaded();
        }
    }
}
