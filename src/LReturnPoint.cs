/*
 * Stores this trigger's position in a shared static whenever any collider enters it.
 */
using UnityEngine;

public class LReturnPoint : MonoBehaviour
{
    public static Vector3 lastRecursivePoint;

    private void OnTriggerEnter(Collider other)
    {
        lastRecursivePoint = gameObject.transform.position;
    }
}
